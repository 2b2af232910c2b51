/*
 * Drives the garage screen. It loads every Car record from the game data, spawns one show model
 * per car under busSpace, and keeps an index, nowCar, into the parallel cars and carShows lists.
 * FreashPage redraws everything from that index: arrows, visible model, lock overlay, item lists,
 * stat sliders and prices. It runs after every change of car, level or lock state. Item buttons
 * report paint, wheel and board choices through NotificationCenter, and purchases finish either
 * through confirmation dialogs that spend in-game money or through the BuySucceeded billing
 * callback.
 */
using UnityEngine;
using System;
using eeGames.Widget;
using UnityEngine.UI;
using eeGames.Puzzle;
using GameDataEditor;
using DarkTonic.MasterAudio;
using System.Collections.Generic;
using DG.Tweening;
using eeGames;

public class Garage : SDKComponent
{
    /// <summary>
    /// Index shared by cars and carShows; both lists are filled in the same loop, so entry i of
    /// each belongs to the same car.
    /// </summary>
    public int nowCar;
    public Transform busSpace;
    public Transform ccamera;
    public GameObject rightButton;
    public GameObject leftButton;
    public Text carNeedMoney;

	public ItemListCtrl paints;
	public ItemListCtrl wheels;
	public ItemListCtrl borads;

	public List<GDECarData> cars = new List<GDECarData>();
    public List<GameObject> carShows = new List<GameObject>();
    public Slider speedLevel;
    public Slider speedMaxLevel;
    public Slider handlLevel;
    public Slider handlMaxLevel;
    public Text upDateNeedMoney;
	public Text fullDateNeedMoney;
    /// <summary>
    /// Whether the CarLock overlay is currently shown. It starts false, so the first locked car
    /// plays ShowTween once, and later refreshes tween only when the lock state changes.
    /// </summary>
    private bool isnowPageLock;
    /// <summary>
    /// When set, a paid car unlock in BuySucceeded also unlocks that car's paints and wheels.
    /// </summary>
    public bool unlockEveryThings;

    private void initPopPrefabs()
    {
        // Resets three saved pop-up flags to 0 each time the garage starts.
        PlayerPrefs.SetInt("popDailyPanel_W", 0);
        PlayerPrefs.SetInt("popShopPanel_W", 0);
        PlayerPrefs.SetInt("popSettingPanel_W", 0);
    }
	// Use this for initialization
	void Start ()
	{
        initPopPrefabs();

        List<string> list = Main.Sington().GetKeysBySchema("Car");
		
        for (int i = 0; i < list.Count; i++)
		{
		
			GDECarData nowData;
			Main.Sington().GetGameData().TryGetCustom(list[i],out nowData);
			cars.Add(nowData);
		
		}		
		
		
        Debug.Log(cars.Count);
        for (int i = 0; i < cars.Count; i++)
        {
            // The show prefab path is "ShowBus/" plus the car's toshow value; passing false to
            // SetParent keeps the prefab's local position, rotation and scale under busSpace.
            GameObject go = Instantiate(Resources.Load<GameObject>("ShowBus/" + cars[i].toshow));
            go.transform.SetParent(busSpace,false);
            carShows.Add(go);
            // The car whose key matches the user's saved nowcar becomes the selection; if none
            // matches, nowCar keeps its inspector value.
            if (cars[i].Key == Main.Sington().GetUserData().nowcar)
            {
                nowCar = i;
            }
        }
		
        // FreashPage must run only after both lists are filled, since it indexes them by nowCar;
        // PaintClick then opens the paint tab and closes the others.
        FreashPage();
        PaintClick();
       
		
		// These handlers are registered by method name and match the notifications posted by
		// ItemBuyButton.ChangeData.
		NotificationCenter.DefaultCenter.AddObserver(this, "ChangeColor");
		NotificationCenter.DefaultCenter.AddObserver(this, "ChangeWheel");
		NotificationCenter.DefaultCenter.AddObserver(this, "ChangeBoard");
        // Opens the daily bonus panel on entry when DailyBonusCtrl reports it as not yet
        // collected.
        if (!DailyBonusCtrl.IsGot())
        {
            WidgetManager.Instance.Push(WidgetName.DailyPanel_W);
        }
	}

    /// <summary>
    /// One billing callback serves both OnRealMoneyBuy and OnFullUpdate, so the result is told
    /// apart by the current car's lock state: a locked car is unlocked, and an unlocked one gains
    /// one level through FullUpgradeSuccess.
    /// </summary>
    public override void BuySucceeded()
    {
        if (!GetNowCar().isunlcok)
        {
            GetNowCar().isunlcok = true;
            if (unlockEveryThings)
            {
                UnlockAllCarComponents();
            }
            SDKManager.Instance().CloseAdMobeInterstitialAllTheTime();
            FreashPage();
            MasterAudio.PlaySound("Buy");
        }
        else
        {
            FullUpgradeSuccess();
        }
    }
    public void OnAdNoAvailable()
    {
        InfoWindowsCtrl.AddInfo(this.gameObject, 
                                WatchAdToUnlockItem.noAdsAvailable,
                                string.Empty,
                                true);
    }

    public void FullUpgradeSuccess()
    {
        // Reached from BuySucceeded, so the level rises by one without deducting in-game money.
        cars[nowCar].nowLevel++;
        FreashPage();
        MasterAudio.PlaySound("upgrade");
    }

    public void UnlockAllCarComponents()
    {
        // Only paint_list and wheel_list are unlocked; borad_list is left as it is.
        for (int i = 0; i < GetNowCar().paint_list.Count; i++)
        {
            GetNowCar().paint_list[i].isunlcok = true;
        }

        for (int i = 0; i < GetNowCar().wheel_list.Count; i++)
        {
            GetNowCar().wheel_list[i].isunlcok = true;
        }
    }
	
	public void Play()
	{
        // Saves the selected car's key before switching scenes, so the matching step in Start
        // reselects this car next time.
        Main.Sington().GetUserData().nowcar=GetNowCar().Key;
		ChangeScene.StartChange("SceneSelect",2f);
	}
	
	void ChangeColor ( NotificationCenter.Notification note ) 
	{
		// The sender is the clicked ItemBuyButton; its data becomes the car's current paint, and
		// FreashPartyBusSurface asks listeners to redraw.
		GetNowCar().nowpaint=(note.sender as ItemBuyButton).data;
		NotificationCenter.DefaultCenter.PostNotification(this,"FreashPartyBusSurface");
		MasterAudio.PlaySound("Paint");
	}
	void ChangeWheel ( NotificationCenter.Notification note ) 
	{
		GetNowCar().nowwheel = (note.sender as ItemBuyButton).data;
		NotificationCenter.DefaultCenter.PostNotification(this,"FreashPartyBusSurface");
		MasterAudio.PlaySound("WheelUpdate");
	}
	void ChangeBoard ( NotificationCenter.Notification note ) 
	{
		// Unlike the paint and wheel handlers, this stores nothing on the car; it only requests a
		// redraw and plays a sound.
		NotificationCenter.DefaultCenter.PostNotification(this,"FreashPartyBusSurface");
		MasterAudio.PlaySound("WheelUpdate");
	}
	
	public GDECarData GetNowCar()
	{
		return cars[nowCar];
	}

    public void OnBack()
	{
		ChangeScene.StartChange("Cover",2f);
	}
	
	void FreashPage()
	{
		#region Buttons
		// Arrows hide at the ends of the list: index 0 hides left and index cars.Count-1 hides
		// right, so with one car both hide.
		if(nowCar==0)
			leftButton.SetActive(false);
		else
			leftButton.SetActive(true);
		
		if(nowCar==cars.Count-1)
			rightButton.SetActive(false);
		else
			rightButton.SetActive(true);
		
		// Exactly one show model stays active, the one at nowCar.
		for(int i=0;i<carShows.Count;i++)
			carShows[i].gameObject.SetActive(false);
		
		carShows[nowCar].gameObject.SetActive(true);
		
		if(cars[nowCar].isunlcok)
		{
            // Tweens fire only when the lock state differs from isnowPageLock, so moving between
            // two locked cars does not replay ShowTween.
            if (isnowPageLock)
            {
                UITween.HideTween("CarLock");
                isnowPageLock = false;
            }
		}
		else
        {
            if (!isnowPageLock)
            {
                UITween.ShowTween("CarLock");
                isnowPageLock = true;
            }
        }
		#endregion
		
		#region Items

		// Rebuilds all three item lists from the current car's data on every refresh.
		paints.CreatList(cars[nowCar].paint_list);
		wheels.CreatList(cars[nowCar].wheel_list);
		borads.CreatList(cars[nowCar].borad_list);		
		#endregion
		
		#region UpGrade
		
		upDateNeedMoney.text=""+cars[nowCar].upDateMoney;
		// Level 5 is the top; at or above it the upgrade button is hidden.
		if(cars[nowCar].nowLevel>=5)
		{
			UITween.HideTween("UpgradeButton");
		}
		else 
		{
			UITween.ShowTween("UpgradeButton");
		}
		
		
		
		
		// Each stat is its base plus level times the per-level step, and the max bars use level 5.
		// Slider values divide speed by 70 and handling by 60. Example: speed 20, speedAdd 4 and
		// nowLevel 2 give 28, so the slider reads 28/70 = 0.4, and the max bar reads 40/70 ≈ 0.57.
		float speed=cars[nowCar].speed+cars[nowCar].nowLevel*cars[nowCar].speedAdd;
		float maxSpeed=cars[nowCar].speed+5*cars[nowCar].speedAdd;
		float handl=cars[nowCar].handl+cars[nowCar].nowLevel*cars[nowCar].handlAdd;
		float maxHandl=cars[nowCar].handl+5*cars[nowCar].handlAdd;
		speedLevel.value=speed/70;
		speedMaxLevel.value=maxSpeed/70;
		handlLevel.value=handl/60;
		handlMaxLevel.value=maxHandl/60;
		
		carNeedMoney.text=""+cars[nowCar].money;
		
        // The real-money price label is found by object name on each refresh and shown with a $
        // prefix.
        GameObject.Find("CarNeedRealMoneyText").GetComponent<Text>().text="$"+GetNowCar().buycarneedrealmoney;
		
		#endregion
		
	}
	
	public void OnFullUpdate()
	{
		Debug.Log(GetNowCar().fullUpdatekey);
        // Starts a billing purchase for this car's fullUpdatekey; the outcome arrives in
        // BuySucceeded.
        SDKManager.Instance().BillItem(this, GetNowCar().fullUpdatekey);
	}
    public void OnClickUpdate()
    {
        // The string names the method to run if the player confirms, here UpgradeYes.
        InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna upgrade this vehicle?", "UpgradeYes");
    }
	
	
	public void OnRealMoneyBuy()
	{
        // On success, BuySucceeded takes its unlock path because the car is still locked.
        SDKManager.Instance().BillItem(this, GetNowCar().buycarkeykey);
	}
	
	void UpgradeYes()
	{
		// Spends upDateMoney only when the balance covers it. Example: money 300 and price 250
		// leave 50 and raise the level by one, while money 200 opens the not-enough-cash dialog,
		// whose confirm calls GoShop.
		if(Main.Sington().GetUserData().money>=cars[nowCar].upDateMoney)
		{
			Main.Sington().GetUserData().money-=cars[nowCar].upDateMoney;
			cars[nowCar].nowLevel++;
			FreashPage();
			MasterAudio.PlaySound("upgrade");
		}
		else 
		{
			//go shop
			InfoWindowsCtrl.AddInfo(this.gameObject,"Not enough cash!\nDo you want to buy some?","GoShop");
		}
	}
	
	public void BuyCar()
	{
        InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna buy this vehicle?", "BuyCarYes");
	}

    void BuyCarYes()
    {
        // Same pattern as UpgradeYes, using the car's money price; success marks the car unlocked,
        // and FreashPage then hides the lock overlay.
        if (Main.Sington().GetUserData().money >= cars[nowCar].money)
        {
            Main.Sington().GetUserData().money -= cars[nowCar].money;
            cars[nowCar].isunlcok = true;
            FreashPage();
            MasterAudio.PlaySound("Buy");
        }
        else
        {
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you want to buy some?", "GoShop");
        }
    }
	
	void GoShop()
	{
		WidgetManager.Instance.Push(WidgetName.ShopPanle_W);
	}

    #region TestFunction
    public void OnLeft()
	{
		// Clamps at 0, so pressing left on the first car only refreshes.
		nowCar--;
		if(nowCar<0)
			nowCar=0;
		FreashPage();
	}

    public void OnRight()
	{
		nowCar++;
		// Stepping past the last index steps back, keeping nowCar at most cars.Count-1.
		if(nowCar==cars.Count)
		{
			nowCar--;
		}
		FreashPage();
	}

    public void PaintClick()
    {
        // Tab switch: shows the paint banner and hides the wheel and upgrade banners; a banner
        // still tweening gets SetTweenHide before HideTween.
        UITween.ShowTween("PaintBanner");
        if (UITween.GetIsTweening("WheelBanner"))
        {
            UITween.SetTweenHide("WheelBanner");
        }
        UITween.HideTween("WheelBanner");
        if (UITween.GetIsTweening("UpgradeBanner"))
        {
            UITween.SetTweenHide("UpgradeBanner");
        }
        UITween.HideTween("UpgradeBanner");

    }

    public void WheelClick()
    {
        UITween.ShowTween("WheelBanner");
        if (UITween.GetIsTweening("PaintBanner"))
        {
            UITween.SetTweenHide("PaintBanner");
        }
        UITween.HideTween("PaintBanner");
        if (UITween.GetIsTweening("UpgradeBanner"))
        {
            UITween.SetTweenHide("UpgradeBanner");
        }
        UITween.HideTween("UpgradeBanner");
    }
    

    public void UpgradeClick()
    {
        UITween.ShowTween("UpgradeBanner");
        if (UITween.GetIsTweening("PaintBanner"))
        {
            UITween.SetTweenHide("PaintBanner");
        }
        UITween.HideTween("PaintBanner");

        if (UITween.GetIsTweening("WheelBanner"))
        {
            UITween.SetTweenHide("WheelBanner");
        }
        UITween.HideTween("WheelBanner");
    }

    public void BoardClick()
    {
       
        // Differs from the other tabs: there is no tweening check, UpgradeBanner is left
        // untouched, and the tab buttons are tinted, board white and the other two half grey.
        UITween.HideTween("PaintBanner");
       
        UITween.HideTween("WheelBanner");
       
        UITween.ShowTween("BoardBanner");
        GameObject.Find("BoardButton").GetComponent<Image>().color=Color.white;
        GameObject.Find("PaintButton").GetComponent<Image>().color=new Color(0.5f,0.5f,0.5f,1);
        GameObject.Find("WheelButton").GetComponent<Image>().color=new Color(0.5f,0.5f,0.5f,1);
    }

    public void ShowSpecial()
    {
        UITween.ShowTween("SpecialOffer");
    }


    public void hideSpecial()
    {
        UITween.HideTween("SpecialOffer");
    }
    
#endregion
	
	
	
	
	// Update is called once per frame
	void Update ()
	{
		
	
	}
}
