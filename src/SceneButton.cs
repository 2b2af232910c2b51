/*
 * Drives one scene-selection card. LoadData fills it from a SceneData record and greys it out with
 * lock and buy buttons while it is locked. Cards coordinate through NotificationCenter: a click
 * stores the scene key as the user's nowScene and broadcasts "FreashSceneChoose". On that
 * broadcast each card compares nowScene with its own key; the matching card highlights itself,
 * fills the shared big preview and posts "FreashInfo" and "ChooseScene". Unlocking goes either
 * through a confirmed coin purchase (BuyYes) or through SDK billing (BuySucceeded), and both paths
 * reload the card and rebroadcast the selection.
 */
using UnityEngine;
using GameDataEditor;

public class SceneButton : SDKComponent
{
	/// <summary>
	/// 视频上的对应text
	/// </summary>
	public UnityEngine.UI.Text sceneName;
	public UnityEngine.UI.Text needCoin;
	public UnityEngine.UI.Text needMoney;

	//大图的对应数据
	public UnityEngine.UI.Image view;
	/// <summary>
	/// 这个scene可能没有对应的解锁后显示的图片，不知
	/// </summary>
	public UnityEngine.UI.Image lockImage;
	/// <summary>
	/// The out line.
	/// 显示是不是被选中了
	/// </summary>
	public UnityEngine.UI.Image outLine;

	/// <summary>
	/// 对应的按钮
	/// </summary>
	public GameObject buyButton;
    public GameObject buyButton2;
	public GameObject upButton;

	/// <summary>
	/// 本身的数据
	/// </summary>
	public GDESceneDataData data;
	void Awake()
	{
		// Registers in Awake so the card hears the first broadcast that SceneSelect.Start posts
		// after loading the cards.
		NotificationCenter.DefaultCenter.AddObserver(this, "FreashSceneChoose");
	}

	/// <summary>
	/// Loads the data.
	/// </summary>
	/// <param name="key">Key.</param>
	public void LoadData(string key)
	{
		Main.Sington().GetGameData().TryGetCustom(key,out data);

		view.sprite = Resources.Load<Sprite>("Icon/" + data.viewImage);
		needCoin.text = "" + data.money;
        needMoney.text = "" + data.usd;
		sceneName.text = data.sceneShowName;

		if (data.isunlcok)
		{
			view.color = Color.white;
			lockImage.gameObject.SetActive(false);
			buyButton.SetActive(false);
            buyButton2.SetActive(false);
            
		}
		else
		{
			view.color = new Color(0.5f, 0.5f, 0.5f, 1);
			lockImage.gameObject.SetActive(true);
			buyButton.SetActive(true);
            buyButton2.SetActive(true);
            
		}

		// The buy buttons move to the card's parent so FreashBig can place them at the shared
		// ButtonPosition spots, outside the card's own layout.
		buyButton.gameObject.transform.parent = this.transform.parent;
        buyButton2.gameObject.transform.parent = this.transform.parent;
	}

	/// <summary>
	/// Freashs the scene choose.
	/// </summary>
	void FreashSceneChoose()
	{
		// Cards that have not been loaded yet ignore the broadcast.
		if (data == null)
		{
			return;
		}
		
		if (Main.Sington().GetUserData().nowScene == data.Key)
		{
			outLine.gameObject.SetActive(true);
			FreashBig();
			NotificationCenter.DefaultCenter.PostNotification(this, "FreashInfo");
		}
		else
		{
			// Cards that are not selected hide their buy buttons, so only the selected locked
			// card's buttons sit at the big-view positions.
			buyButton.gameObject.SetActive(false);
            buyButton2.gameObject.SetActive(false);
            outLine.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Freashs the big.
	/// </summary>
	void FreashBig()
	{
		GameObject.Find("BigView").GetComponent<UnityEngine.UI.Image>().sprite = view.sprite;
		GameObject.Find("BigText").GetComponent<UnityEngine.UI.Text>().text = sceneName.text;
		if (!data.isunlcok)
		{
			buyButton.gameObject.SetActive(true);
            buyButton2.gameObject.SetActive(true);
            // The big lock icon is shown or hidden through its scale.
            GameObject.Find("BigLock").transform.localScale = Vector3.one;
		}
		else
		{
			GameObject.Find("BigLock").transform.localScale = Vector3.zero;
		}
		buyButton.transform.position = GameObject.Find("ButtonPosition").transform.position;
        buyButton2.transform.position = GameObject.Find("Button2Position").transform.position;
        NotificationCenter.DefaultCenter.PostNotification(this, "ChooseScene");
	}

	public void OnClick()
	{
		// After nowScene changes, the broadcast makes this card run FreashBig again and post
		// FreashInfo and ChooseScene for SceneSelect.
		FreashBig();
		Main.Sington().GetUserData().nowScene = data.Key;
		NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
		NotificationCenter.DefaultCenter.PostNotification(this, "ChooseScene");
	}

	public void OnBuy()
	{
        // Names BuyYes as the handler to run when the player confirms.
        InfoWindowsCtrl.AddInfo(gameObject, "Do you wanna unlock this MAP?", "BuyYes");
	}

    public void OnBuyByRealMoney() {
        Debug.Log(data.paykey);
        // Passes this component to billing. On success, BuySucceeded performs the unlock.
        SDKManager.Instance().BillItem(this, data.paykey);
    }

    public override void BuySucceeded()
    {
        data.isunlcok = true;
        Main.Sington().GetUserData().nowScene = data.Key;
        LoadData(data.Key);
        
        DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
		NotificationCenter.DefaultCenter.PostNotification(this, "ChooseScene");
        SDKManager.Instance().CloseAdMobeInterstitialAllTheTime();

    }

	void BuyYes()
	{
		// The comparison uses >=, so the exact price is enough: 500 coins against a cost of 500
		// leaves 0.
		if (Main.Sington().GetUserData().money >= data.money)
		{
			Main.Sington().GetUserData().money -= data.money;
			data.isunlcok = true;
			Main.Sington().GetUserData().nowScene = data.Key;
			LoadData(data.Key);
            
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Buy");
			NotificationCenter.DefaultCenter.PostNotification(this, "FreashSceneChoose");
		}
		else
		{
            InfoWindowsCtrl.AddInfo(gameObject, "Not enough cash!\nDo you wanna buy some?", "GoShop");
		}
	}

	void GoShop()
	{
		ChangeScene.StartChange("Shop", 2);
	}
}
