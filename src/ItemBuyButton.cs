/*
 * One entry in an item list: ItemListCtrl hands it a GDEItemData through LoadData, which draws it
 * locked or unlocked. Clicking an unlocked item posts ChangeColor, ChangeWheel or ChangeBoard
 * according to its type, with this button as sender so Garage can read data. Clicking a locked
 * item opens a dialog whose callbacks, named as strings, either buy it with in-game money (BuyYes)
 * or unlock it directly (UnlockItemSuccess).
 */
using UnityEngine;
using eeGames.Widget;
using UnityEngine.UI;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class ItemBuyButton : MonoBehaviour 
{
	public enum ItemType
	{
		wheel,
		paint,
		board
	}
	
	public Image paintColor;
	public Image button;
	public Image carlock;
    /// <summary>
    /// When true, a locked item opens the WatchAdToUnlockItem dialog instead of the plain buy
    /// prompt.
    /// </summary>
    public bool watchAdOption = true;
	public GDEItemData data;
	/// <summary>
	/// wheel,paint
	/// </summary>
	public ItemType type;
	// Use this for initialization
	void Start () 
	{
	}
	
	public void LoadData(GDEItemData ndata)
	{
		data=ndata;
		if(data.isunlcok)
		{
			SetUnLock();
		}
		else
			SetLock();
	}
	
	public void OnClick()
	{
        MasterAudio.PlaySound("Menu_Click01");
		if(data.isunlcok)
		{
			ChangeData();
		}
		else
        {
            if (watchAdOption)
            {
                ShowWatchAdOptionDialog();
            }
            else
            {
                if (type == ItemType.paint)
                {
                    InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna buy this paint?", "BuyYes");
                }

                if (type == ItemType.wheel)
                {
                    InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna buy this tyre?", "BuyYes");
                }

                if (type == ItemType.board)
                {
                    InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna buy this breast board?", "BuyYes");
                }
            }
        }
	}

    private void ShowWatchAdOptionDialog()
    {
        if (type == ItemType.paint)
        {
            // Passes the price as text plus two callbacks: BuyYes pays with in-game money, and
            // UnlockItemSuccess unlocks without deducting anything.
            WatchAdToUnlockItem.AddInfo(this.gameObject, "Do you wanna unlock this paint?", data.money.ToString(), "BuyYes", "UnlockItemSuccess");
        }
        
        if (type == ItemType.wheel)
        {
            WatchAdToUnlockItem.AddInfo(this.gameObject, "Do you wanna unlock this tyre?", data.money.ToString(), "BuyYes", "UnlockItemSuccess");
        }
        
        if (type == ItemType.board)
        {
            WatchAdToUnlockItem.AddInfo(this.gameObject, "Do you wanna unlock this side rails?", data.money.ToString(), "BuyYes", "UnlockItemSuccess");
        }

    }
	
	void ChangeData()
	{
		if(type == ItemType.paint)
		{
			NotificationCenter.DefaultCenter.PostNotification(this,"ChangeColor");
		}
		
		if(type == ItemType.wheel)
		{
			NotificationCenter.DefaultCenter.PostNotification(this,"ChangeWheel");
		}
		
		if(type == ItemType.board)
		{
			NotificationCenter.DefaultCenter.PostNotification(this,"ChangeBoard");
		}
	}
	
	void BuyYes()
	{
		// Deducts data.money only if the balance covers it; otherwise the shop is offered and
		// nothing is unlocked.
		if(Main.Sington().GetUserData().money>=data.money)
		{
			Main.Sington().GetUserData().money-=data.money;
			
            UnlockItemSuccess();
		}
		else 
		{
			//go shop
			
			InfoWindowsCtrl.AddInfo(this.gameObject,"Not enough cash!\nDo you wanna buy some?","GoShop");
			
		}
	}

    public void UnlockItemSuccess()
    {
        // Marks the data unlocked, redraws the button, then applies the item at once through
        // ChangeData.
        data.isunlcok = true;
        SetUnLock();
        ChangeData();

        MasterAudio.PlaySound("Buy");		
    }
	
	
	void GoShop()
	{
		WidgetManager.Instance.Push(WidgetName.ShopPanle_W);
	}
	
	void SetLock()
	{
		// Multiplying by 0.5 halves alpha too, so the paint branch restores it: paintcolor (1,
		// 0.4, 0.2, 1) becomes (0.5, 0.2, 0.1, 1).
		Color nowcolor=data.paintcolor*0.5f;
		
		
		if(type==ItemType.paint)
		{
			nowcolor.a=1;
			paintColor.color=nowcolor;
		}		
		if(type==ItemType.wheel)
		{
			nowcolor=Color.white*0.5f;
			nowcolor.a=1;
			paintColor.sprite=Resources.Load<Sprite>("Icon/"+data.icon);
			
			paintColor.rectTransform.sizeDelta=new Vector2(47f,47f);
		}
		
		if(type==ItemType.board)
		{
			nowcolor=Color.white*0.5f;
			nowcolor.a=1;
			paintColor.SetNativeSize();
		}
		
		// Whatever the type, the button background is set to (0.5, 0.5, 0.5, 1) and the lock icon
		// is shown.
		nowcolor=Color.white*0.5f;
		nowcolor.a=1;
		button.color=nowcolor;
		carlock.gameObject.SetActive(true);
	}
	
	void SetUnLock()
	{
		paintColor.color=data.paintcolor;
		
		// Wheels and boards replace the paint tint with an icon drawn in white; boards use the
		// Icon/Installed sprite at native size.
		if(type==ItemType.wheel)
		{
			paintColor.sprite=Resources.Load<Sprite>("Icon/"+data.icon);
			paintColor.rectTransform.sizeDelta=new Vector2(47f,47f);
			paintColor.color=Color.white;
		}
		
		if(type==ItemType.board)
		{
			paintColor.sprite=Resources.Load<Sprite>("Icon/Installed");
			paintColor.SetNativeSize();
			paintColor.color=Color.white;
		}
		
		button.color=Color.white;
		carlock.gameObject.SetActive(false);
	}
}
