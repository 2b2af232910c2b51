using UnityEngine;
using UnityEngine.UI;

public class _DailyPanelW : eeGames.Widget.Widget 
{
    public Button claimButton;
    public Button watchClaimButton;
    public DailyBonusCtrl dailyBonus;

    protected override void Awake()
    {
        // Clear the stored open flag on load so a value left from an earlier run does not read as
        // open.
        PlayerPrefs.SetInt("popDailyPanel_W", 0);
    }

    void OnDestroy()
    {
        DestroyWidget();
    }

    public void onClose()
    {
        // Hide only when the widget stack holds at least one entry.
        if (eeGames.Widget.WidgetManager.Instance.nowStackSize >= 1)
        {
            eeGames.Widget.WidgetManager.Instance.HideLastOne(true);
        }
    }

    void onClaim()
    {
    }

    void onWatchClaim()
    {
    }

    public void setOpen()
    {
        PlayerPrefs.SetInt("popDailyPanel_W", 1);
    }

    public void setClose()
    {
        PlayerPrefs.SetInt("popDailyPanel_W", 0);
    }
}
