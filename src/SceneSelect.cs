/*
 * Creates one SceneButton per SceneData key through LevelListMaker. It then follows the cards'
 * notifications to track the selected card, show its info text and tint the next button.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneSelect : MonoBehaviour
{
	/// <summary>
	/// 控制按钮的生成器
	/// </summary>
	public LevelListMaker sceneCreator;
	/// <summary>
	/// 信息
	/// </summary>
	public UnityEngine.UI.Text info;
	/// <summary>
	/// 现在的按钮
	/// </summary>
	public SceneButton nowButton;
	/// <summary>
	/// The next button.
	/// </summary>
	public UnityEngine.UI.Button nextButton;
	void Start()
	{
		// The key order matches the created buttons, so card i loads key i.
		List<string> names = Main.Sington().GetKeysBySchema("SceneData");
		List<GameObject> scenes = sceneCreator.MakeList(names.Count);
		for (int i = 0; i < scenes.Count; i++)
		{

			scenes[i].GetComponent<SceneButton>().LoadData(names[i]);

		}
		// Registers before posting so the replies to the first selection broadcast reach this
		// component.
		NotificationCenter.DefaultCenter.AddObserver(this, "FreashInfo");
		NotificationCenter.DefaultCenter.AddObserver(this, "ChooseScene");
		NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
	}

	void ChooseScene(NotificationCenter.Notification note)
	{
		// Remembers the card that posted, which OnNext and Shake act on. Both need a ChooseScene
		// notification to have arrived first.
		nowButton = note.sender.gameObject.GetComponent<SceneButton>();
		if (nowButton.data.isunlcok)
		{
			nextButton.image.color = new Color(1, 1, 1, 1);
		}
		else
		{
			nextButton.image.color = new Color(0.5f, 0.5f, 0.5f, 1);
		}
	}

	void FreashInfo(NotificationCenter.Notification note)
	{
		info.text = note.sender.gameObject.GetComponent<SceneButton>().data.info;
	}

	public void OnBack()
	{
		ChangeScene.StartChange("Cover",2);
	}

	public void Shake()
	{
		nowButton.GetComponent<UnlockAnimate>().shake();
	}

	public void OnNext()
	{
		// An unlocked scene loads Garage through the Loading scene. A locked one opens the same
		// purchase prompt as the card's buy button.
		if (nowButton.data.isunlcok)
		{
			Loading.LoadScene("Garage", "Loading");
		}
		else
		{
			nowButton.OnBuy();
		}
	}
}
