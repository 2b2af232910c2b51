/*
 * Drives the level's UI for CarParkGameRule: the timer text each frame, the goods counter, pause,
 * win and fail panels, and the on-screen control scheme. Panels show and hide through named
 * UITween tweens. ClosePause hides the pause panel after a 1-second delayed call tagged
 * ClosePause, which OpenPause kills so a quick reopen stays visible.
 */
using UnityEngine;

using DG.Tweening;












using DarkTonic.MasterAudio;


using UnityEngine.Events;



using UnityEngine.UI;



public class CarParkUICtrl : MonoBehaviour


{



    public CarParkGameRule gameRule;
    public Text gameTimeText;
    public Text goodText;

    public Text infoText;

    public GameObject pause;
    public GameObject win;
    public GameObject fail;

    public Text starBonue;
    public Text timeBonus;
    public Text totalBonus;
    public Text starInfo;
    public Text timeInfo;



    public GameObject blackmask;

    public bool isShowFail;

    public GameObject[] ctrls;
    public Text failInfoText;

    void Start()
    {
        // Removes the black mask 0.5 seconds after start.
        GameObject.Destroy(blackmask, 0.5f);
        FreashCtrl();
    }

    public void OpenPause()
    {
		MasterAudio.PauseSoundGroup ("police");
        DOTween.Kill("ClosePause",false); 



        pause.SetActive(true);

        UITween.ShowTween("Pause");


    }

    /// <summary>
    /// Turns off every control scheme, then turns on the one at the saved CtrlType index, 0 when
    /// the key is unset.
    /// </summary>
    public void FreashCtrl()
    {
        for(int i = 0;i < ctrls.Length;i++){
           ctrls[i].SetActive(false); 
        }
        ctrls[PlayerPrefs.GetInt("CtrlType")].SetActive(true);
    }

    public void ClosePause()
    {
		MasterAudio.UnpauseSoundGroup ("police");
        FreashCtrl();

        UITween.HideTween("Pause");

        DOVirtual.DelayedCall(1,()=>
        {
            pause.SetActive(false);
        }).SetId("ClosePause");
    }
    public void OpenFail(string failInfo)
    {
        if(failInfoText)
        {
            failInfoText.text = failInfo;
        }
		MasterAudio.StopAllOfSound ("police");
        // isShowFail keeps a second failure from replaying the fail tween.
        if(!isShowFail)
        {
            fail.SetActive(true);

            UITween.ShowTween("Fail");
            isShowFail = true;
        }
        
    }

    public void OpenWin()
    {
		MasterAudio.StopAllOfSound ("police");
        win.SetActive(true);

        UITween.ShowTween("win");
    }

    public void SetWinInfo(int starB,int timeB,string starsinfoB,string timeinfoB)
    {
        starBonue.text = starB.ToString();
        timeBonus.text = timeB.ToString();
        // Total is star bonus plus goods bonus; 400 and 600 show 1000.
        totalBonus.text = (starB+timeB).ToString();
        starInfo.text = starsinfoB;
        timeInfo.text = timeinfoB;

    }

    void Update()
    {

        FreashTime();
    }



    public void ShowInfo(string info)

    {

        infoText.text = info;

        UITween.ShowTween("ShowInfo");



    }



    public void FreashGoodData(string info)

    {



        goodText.text = info;

    }



    /// <summary>
    /// Splits seconds into minutes and seconds, truncating; 125.7 becomes 02:05.
    /// </summary>
    void FreashTime()

    {

        int min = (int)(gameRule.time / 60);



        int sec = (int)(gameRule.time - min * 60);



        gameTimeText.text = min.ToString("00") + ":" + sec.ToString("00");

    }
}
