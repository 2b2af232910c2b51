/*
 * Daily bonus panel widget: its claim button calls DailyBonusCtrl.Claim directly, and its watch
 * button claims through DailyBonusCtrl.ClaimByAd only after a rewarded ad via SDKManager. The
 * panel's open state is stored as 1 or 0 under PlayerPrefs "popDailyPanel_W", reset to 0 in Awake.
 * Closing asks WidgetManager to hide the last widget.
 */
using UnityEngine;
using UnityEngine.UI;

public class _DailyPanelW : eeGames.Widget.Widget 
{
    public Button claimButton;
    public Button watchClaimButton;
    public DailyBonusCtrl dailyBonus;

    protected override void Awake()
    {
        PlayerPrefs.SetInt("popDailyPanel_W", 0);
        claimButton.onClick.AddListener(onClaim);
        watchClaimButton.onClick.AddListener(onWatchClaim);
    }

    void OnDestroy()
    {
        DestroyWidget();
    }

    public void onClose()
    {
        // With an empty stack (size 0) there is nothing to hide, so the call is skipped.
        if (eeGames.Widget.WidgetManager.Instance.nowStackSize >= 1)
        {
            eeGames.Widget.WidgetManager.Instance.HideLastOne(true);
        }
    }

    void onClaim()
    {
        dailyBonus.Claim();
    }

    void onWatchClaim()
    {
        // The ad bonus is given only when the ad has been watched.
        RewardWatchAdButton adButton = watchClaimButton.GetComponent<RewardWatchAdButton>();
        // Assigning with = replaces any callback left from an earlier click, so a single ClaimByAd
        // runs per finished ad.
        adButton.finishWatchAdAction = delegate { dailyBonus.ClaimByAd(); };
        SDKManager.Instance().WatchRewardAd(adButton);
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
