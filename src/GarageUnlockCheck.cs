/*
 * Drives the garage hint badges. Update counts down freshLeftTime, and when it runs out FreshState
 * runs, which resets the countdown to freshInterval. FreshState reads the user's money and the car
 * that targetGarage shows now. It then shows the paint, tyre and upgrade badges only when that car
 * is unlocked and something is affordable. Both daily badges show unless both daily reward flags
 * in PlayerPrefs equal 1.
 */
using DarkTonic.MasterAudio;
using eeGames.Widget;
using System.Collections.Generic;
using UnityEngine;

public class GarageUnlockCheck : MonoBehaviour {
    public Garage targetGarage;
    public GameObject paintUnlockAvailable;
    public GameObject tyreUnlockAvailable;
    public GameObject upgradeAvailable;
    public GameObject dailyRed1;
    public GameObject dailyRed2;
    public float freshInterval = 0.2f;
    public float freshLeftTime = 0;

    /// <summary>
    /// Stays at -1 until the first FreshState.
    /// </summary>
    public int preCoinCount = -1;
    public GameDataEditor.GDEUserDataData userData;
    public GameDataEditor.GDECarData preCarData;
    public void FreshState()
    {
        freshLeftTime = freshInterval;
        userData = Main.Sington().GetUserData();
        preCarData = targetGarage.GetNowCar();
        preCoinCount = userData.money;
       
        paintUnlockAvailable.SetActive(CheckItemUnlock(preCarData.paint_list, preCoinCount)  && preCarData.isunlcok);
        tyreUnlockAvailable.SetActive(CheckItemUnlock(preCarData.wheel_list, preCoinCount) && preCarData.isunlcok);
        upgradeAvailable.SetActive(CheckUpgrade(preCarData, preCoinCount) && preCarData.isunlcok);
        isShowDailyRed();
    }
    public void isShowDailyRed() {
        if (isDailyGetAllReward())
        {
            dailyRed1.SetActive(false);
            // dailyRed2 is optional and is switched only when assigned.
            if (dailyRed2)
                dailyRed2.SetActive(false);

        }
        else {
            dailyRed1.SetActive(true);
            if (dailyRed2)
                dailyRed2.SetActive(true);

        }
    }
    public bool CheckUpgrade(GameDataEditor.GDECarData targetCar,int coinCount) {
        // Level 5 counts as the top level, so no upgrade is offered whatever the money.
        if (targetCar.nowLevel == 5)
        {
            return false;
        }
        // An exact balance is enough. For example, 300 coins against an upDateMoney of 300 returns
        // true.
        if(coinCount >= targetCar.upDateMoney)
        {
           
            return true;
        }
        return false;
    }

    private bool CheckItemUnlock(
    List<GameDataEditor.GDEItemData> itemList, int coinCount) {


        // Returns true at the first item that is locked and affordable. An empty list, or a list
        // where every item is unlocked or too dear, returns false.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (!itemList[i].isunlcok)
            {
                if (coinCount >= itemList[i].money)
                {
                    //提示现在可以解锁一个item
                    return true;
                }
            }
        }
        return false;
    }


    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // freshLeftTime starts at 0, so the first frame drops it below zero and refreshes at once.
        // After that it refreshes about every 0.2 s.
        if (freshLeftTime >= 0)
        { 
            freshLeftTime -= Time.deltaTime;
            if (freshLeftTime <= 0) {
                FreshState();
            }
        }
	}

    public bool isDailyGetAllReward()
    {
        // Both keys must read 1. A key that was never set reads 0 and keeps the badges on.
        if (PlayerPrefs.GetInt("HasGotReward") == 1 && PlayerPrefs.GetInt("HasGotADsReward") == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

}
