/*
 * Shows the player's money, refreshed every half second, and offers a button to the shop scene.
 */
using UnityEngine;

using DG.Tweening;














using UnityEngine.Events;



using UnityEngine.UI;



public class Coins :  MonoBehaviour  


{



    public Text text;


    void Start()
    {
        InvokeRepeating("FreashCoins",0.01f,0.5f);
    }

    void FreashCoins()
    {
        text.text = string.Empty + Main.Sington().GetUserData().money;
    }

    public void OnShop()
    {
        ChangeScene.StartChange("Shop",2);
    }
}
