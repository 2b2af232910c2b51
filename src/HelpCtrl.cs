/*
 * Plays the Help tween on enable; OnBack changes to Cover and OnNext to SceneSelect.
 */
using UnityEngine;
using eeGames.Widget;

public class HelpCtrl : MonoBehaviour
{
	void OnEnable()
	{
		UITween.ShowTween("Help");
	}
	
	public void OnBack()
    {
        ChangeScene.StartChange("Cover",2f);
    }
    public void OnNext()
    {
        ChangeScene.StartChange("SceneSelect",2f);
    }
}
