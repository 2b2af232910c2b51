/*
 * Shop panel widget that records its open state as 1 or 0 under PlayerPrefs "popShopPanel_W",
 * reset to 0 in Awake. On close it asks WidgetManager to hide the last widget when the stack is
 * non-empty.
 */
using UnityEngine;

public class _ShopPanelW : eeGames.Widget.Widget
{
    protected override void Awake()
    {
        PlayerPrefs.SetInt("popShopPanel_W", 0);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        DestroyWidget();
    }

    public void onClose()
    {
        if (eeGames.Widget.WidgetManager.Instance.nowStackSize >= 1)
        {
            eeGames.Widget.WidgetManager.Instance.HideLastOne(true);
        }
    }

    public void setOpen()
    {
        PlayerPrefs.SetInt("popShopPanel_W", 1);
    }

    public void setClose()
    {
        PlayerPrefs.SetInt("popShopPanel_W", 0);
    }
}
