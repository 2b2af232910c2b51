/*
 * Runs the map-selection screen. Start clears the pop-panel flags and loads SceneData keys into
 * the buttons in order. It then picks one button at random and posts "ChooseScene". ChooseScene
 * highlights the sender and shows either its level list or an unlock panel with prices. There are
 * three unlock paths: coins (OnBuy, then BuyYes), a real-money purchase (BuySucceeded) and a
 * watched ad (SuccessFullyUnlockScene). Each marks the scene unlocked, makes it current, reloads
 * the button and posts ChooseScene again, which swaps to the level list.
 */
using DarkTonic.MasterAudio;
using eeGames.Widget;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class _SceneSelect : SDKComponent {

    public List<GameObject> sceneList;
    public _SceneButton nowButton;
    public Text needCoin;
    public Text needMoney;
    public _LevelSelect levelSelect;
    public GameObject levels;
    public GameObject buyUnlock;
    public RewardWatchAdButton WatchADsReward;

    public _SceneSelect() : base() { 
      
    }

    void Awake() {
        // Registered under the name of the ChooseScene method below.
        NotificationCenter.DefaultCenter.AddObserver(this, "ChooseScene");
        if(WatchADsReward != null)
        {
            // The ad callbacks are wired only when WatchADsReward is assigned. ChooseScene still
            // toggles WatchADsReward for every locked scene.
            WatchADsReward.finishWatchAdAction = SuccessFullyUnlockScene;
            WatchADsReward.availableActionButton = OnClickWatchVideo;
        }
    }
    void SuccessFullyUnlockScene() {
        nowButton.data.isunlcok = true;
        Main.Sington().GetUserData().nowScene = this.nowButton.data.Key;
        nowButton.LoadData(this.nowButton.data.Key);
        MasterAudio.PlaySound("Buy");
        NotificationCenter.DefaultCenter.PostNotification(nowButton, "ChooseScene");
    }
    void OnClickWatchVideo(RewardWatchAdButton target)
    {
        SDKManager.Instance().WatchRewardAd(target);
    }
    void initPopPrefabs()
    {
		// Zeroing these makes each newPopWinButton read its panel as closed.
		PlayerPrefs.SetInt("popDailyPanel_W", 0);
        PlayerPrefs.SetInt("popShopPanel_W", 0);
        PlayerPrefs.SetInt("popSettingPanel_W", 0);
        
    }
	// Use this for initialization
	void Start () {
        initPopPrefabs();


        List<string> keys = Main.Sington().GetKeysBySchema("SceneData");
        // Buttons map to keys by index, so sceneList must not be longer than the key list.
        for (int i = 0; i < sceneList.Count; i++) {
         sceneList[i].GetComponent<_SceneButton>().LoadData(keys[i]);
        }

        // With ints the upper bound is exclusive. For example, four buttons give an index from 0
        // to 3.
        var randomNumber = Random.Range(0, sceneList.Count);
       
        nowButton = sceneList[randomNumber].GetComponent<_SceneButton>();
        NotificationCenter.DefaultCenter.PostNotification( nowButton, "ChooseScene");
	}	
	
	// Update is called once per frame
	void Update () {
	
	}
     
   void ChooseScene(NotificationCenter.Notification note) {
        for (int i = 0; i < sceneList.Count; i++)
        {
            sceneList[i].transform.GetComponent<_SceneButton>().outLine.enabled = false;
        }
        // The sender's GameObject must carry a _SceneButton. Both the buttons and this class post
        // with a _SceneButton as sender.
        nowButton = note.sender.gameObject.GetComponent<_SceneButton>();
        nowButton.outLine.enabled = true;
        if (nowButton.data.isunlcok)
        {
            levels.SetActive(true);
            buyUnlock.SetActive(false);

            UITween.HideTween("UnlockBuy");
            UITween.ShowTween("levelSelect");
            levelSelect.freshLevels();
            
        }
        else {
            levels.SetActive(false);
            buyUnlock.SetActive(true);

            UITween.HideTween("levelSelect");
            UITween.ShowTween("UnlockBuy");
            
            // The money label shows the usd text as it stands, which for ad scenes is the ad
            // prompt itself.
            needCoin.text = this.nowButton.needCoin;
            needMoney.text = this.nowButton.needMoney;

            Debug.Log(nowButton.data.usd);
            // The watch-ad button appears only when usd equals this exact text.
            if (nowButton.data.usd == "Watch Ad To Unlock")
            {
                Debug.Log(nowButton.data.usd == "Watch Ad To Unlock");
                WatchADsReward.gameObject.SetActive(true);
            }
            else
            {
                WatchADsReward.gameObject.SetActive(false);
            }
        }
    }

    public void OnBack() {
        Loading.LoadScene("Garage", "Loading");
    }

    public void OnBuy()
    {
        // Passes "BuyYes", the name of the coin-purchase method below, to the confirmation window.
        InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna unlock this MAP?", "BuyYes", false, string.Empty);
    }


    public void OnBuyByRealMoney() {
    
        Debug.Log(nowButton.data.paykey);
        SDKManager.Instance().BillItem(this, nowButton.data.paykey);
    }
    /// <summary>
    /// Unlike the coin and ad paths, a real-money purchase also calls
    /// CloseAdMobeInterstitialAllTheTime.
    /// </summary>
    public override void BuySucceeded()
    {
        nowButton.data.isunlcok = true;
        Main.Sington().GetUserData().nowScene = this.nowButton.data.Key;
        nowButton.LoadData(this.nowButton.data.Key);
        NotificationCenter.DefaultCenter.PostNotification(nowButton, "ChooseScene");
        MasterAudio.PlaySound("Buy");
        SDKManager.Instance().CloseAdMobeInterstitialAllTheTime();
    }
    void BuyYes() {
        // An exact balance is enough. For example, 500 coins buy a 500-coin map and leave 0.
        if (Main.Sington().GetUserData().money >= this.nowButton.data.money)
        {
            Main.Sington().GetUserData().money -= this.nowButton.data.money;
            nowButton.data.isunlcok = true;
            Main.Sington().GetUserData().nowScene = this.nowButton.data.Key;
            nowButton.LoadData(this.nowButton.data.Key);
            NotificationCenter.DefaultCenter.PostNotification(nowButton, "ChooseScene");
            MasterAudio.PlaySound("Buy");
        }
        else {
            // When coins fall short, the window passes "GoShop" and offers the shop instead.
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you wanna buy some?", "GoShop", false, string.Empty);
        }
    }

    void GoShop() {
        WidgetManager.Instance.Push(WidgetName.ShopPanle_W);
    }
}
