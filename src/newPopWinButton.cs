/*
 * Toggles one widget panel on pointer up. It reads the PlayerPrefs open flag for its panel type
 * and inverts it. It then either opens the panel (shows the back button and pushes the widget) or
 * closes it (hides the back button and pops the top widget). With isOnlyClose set, it always
 * closes.
 */
using DarkTonic.MasterAudio;
using eeGames.Widget;
using UnityEngine;
using UnityEngine.EventSystems;

public class newPopWinButton : MonoBehaviour ,IPointerUpHandler {

    public bool isRemoveAdButton = false;
    public bool isOnlyClose = false;
    private bool isOpen;
     public WidgetName curType;
	// Use this for initialization
	void Start () {
        isOpen = false;
	}
	 
    public void OnPointerUp(PointerEventData eventData)
    {

        // For any other curType, isOpen keeps its value from the previous press, so presses
        // alternate between open and close.
        if (curType == WidgetName.ShopPanle_W) {
            isOpen = PlayerPrefs.GetInt("popShopPanel_W", 0) == 1;
        }
        else if(curType == WidgetName.DailyPanel_W){
            isOpen = PlayerPrefs.GetInt("popDailyPanel_W", 0) == 1;
        }
        else if (curType == WidgetName.SettingPanel_W)
        {
            isOpen = PlayerPrefs.GetInt("popSettingPanel_W", 0) == 1;
        }
        Debug.Log(curType+"openisOpen" + isOpen);
        isOpen = !isOpen;

        Debug.Log("isOpen" + isOpen);
        if (!isOnlyClose)
        {
            if (isOpen)
            {
                onOpen();
            }
            else {
                onClose();
            }
        }
        else {
            onClose();
        }
    }

    public void onOpen()
    {
       
        UITween.ShowTween("topbackBtn");
        if (isRemoveAdButton) { 
        // A remove-ad button hides itself once its panel opens.
        this.gameObject.SetActive(false);
        }
        WidgetManager.Instance.Push(curType);
    }
    public void onClose() {
        UITween.HideTween("topbackBtn");
        // Pops only when the widget stack holds at least one entry.
        if (WidgetManager.Instance.nowStackSize >= 1)
        {
            WidgetManager.Instance.HideLastOne(true);
        }
        
    }

}
