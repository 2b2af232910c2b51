/*
 * Checks the pop-up panels opened from the Cover scene: each panel button opens or closes its
 * widget, the close, back and remove-ad buttons act, the settings panel hides the house ads, and
 * the daily bonus is claimed directly or by a rewarded ad, once per day. Results are read from the
 * object list, the coins and PlayerPrefs keys.
 */
using UnityEngine;
using Xunit;

/// <summary>The widget panels, the house ad and the daily bonus, played from the Cover scene.</summary>
public class PanelTests : Play
{
	/// <summary>
	/// Panel buttons respond to OnPointerUp, while buttons inside the daily panel respond to
	/// OnPointerClick. Each constant is one script command.
	/// </summary>
	const string Shop = "call ShopPanle_WButton OnPointerUp", Daily = "call DailyPanel_WButton OnPointerUp",
		Claim = "call DailyPanel_W(Clone)/Claim OnPointerClick", Watch = "call DailyPanel_W(Clone)/WatchClaim OnPointerClick";

	static int Money() { return Main.Sington().GetUserData().money; }

	[Fact]
	public void PopButtonOpensAndClosesItsPanel()
	{
		Start("Cover");
		// The same button opens the shop the first time and closes it the second. The top back
		// button appears and hides along with the panel.
		string open = Run(Shop, "list", "show topbackBtn");
		Assert.Contains("ShopPanle_W(Clone)", open);
		Assert.Contains("topbackBtn shown", open);
		string shut = Run(Shop, "list", "show topbackBtn");
		Assert.DoesNotContain("(Clone)", shut);
		Assert.Contains("topbackBtn hidden", shut);
	}

	[Fact]
	public void PopButtonReadsTheSavedFlag()
	{
		foreach (string panel in new[] { "ShopPanle_W", "DailyPanel_W", "SettingPanel_W" })
		{
			Start("Cover");
			Run("call " + panel + "Button OnPointerUp");
			Start("Cover"); // the flag left open is cleared, then each press follows it
			Assert.Contains(panel + "(Clone)", Run("call " + panel + "Button OnPointerUp", "list"));
			Assert.DoesNotContain("(Clone)", Run("call " + panel + "Button OnPointerUp", "list"));
		}
	}

	[Fact]
	public void CloseRemoveAdAndBackButtons()
	{
		Start("Cover");
		Assert.DoesNotContain("(Clone)", Run(Daily, "call DailyPanel_W(Clone)/Close OnPointerUp", "list"));
		Assert.Contains("RemoveAdButton | inactive", Run("call RemoveAdButton OnPointerUp", "show RemoveAdButton"));
		// With the daily panel open, the back button closes it and leaves the shop panel in place.
		string top = Run(Daily, "call topbackBtn OnPointerUp", "list");
		Assert.DoesNotContain("DailyPanel_W(Clone)", top);
		Assert.Contains("ShopPanle_W(Clone)", top);
		// After the shop is closed, a back press with nothing open must not log an error.
		string none = Run("call ShopPanle_W(Clone) onClose", "call topbackBtn OnPointerUp", "list");
		Assert.DoesNotContain("(Clone)", none);
		Assert.DoesNotContain("error", none);
	}

	[Fact]
	public void SettingsPanelHidesTheHouseAd()
	{
		Start("Cover");
		string open = Run("call SettingPanel_WButton OnPointerUp", "show HouseAd", "show HouseAdBottom");
		Assert.Contains("HouseAd | inactive", open);
		Assert.Contains("HouseAdBottom | inactive", open);
		string shut = Run("call SettingPanel_WButton OnPointerUp", "show HouseAd", "show HouseAdBottom");
		Assert.DoesNotContain("inactive", shut);
	}

	[Fact]
	public void DailyBonusByClaimAndByAd()
	{
		Start("Cover");
		// Claim adds 100 and marks the day as got. With an ad available, the watch claim adds
		// another 100 and stores HasGotADsReward as 1.
		int money = Money();
		Run(Daily, Claim);
		Assert.Equal(money + 100, Money());
		Assert.True(DailyBonusCtrl.IsGot());
		SDKManager.Instance().adAvailable = true;
		Run(Watch);
		Assert.Equal(money + 200, Money());
		Assert.Equal(1, PlayerPrefs.GetInt("HasGotADsReward"));
	}

	[Fact]
	public void DailyBonusOncePerDay()
	{
		Start("Cover");
		int money = Money();
		Run(Daily, Claim);
		Start("Cover");
		// On a second start the same day, Claim pays nothing, and with no ad the watch button says
		// so. A second ad claim that day is refused as well.
		Assert.Contains("No ads available", Run(Daily, Claim, Watch));
		Assert.Equal(money + 100, Money());
		SDKManager.Instance().adAvailable = true;
		Run(Watch, Watch);
		Assert.Equal(money + 200, Money());
		// Moving the saved day back makes IsGot false and resets the ad flag, so Claim pays again.
		PlayerPrefs.SetString("DailyBonusDay", "20000101");
		Assert.False(DailyBonusCtrl.IsGot());
		Assert.Equal(0, PlayerPrefs.GetInt("HasGotADsReward"));
		Run(Claim);
		Assert.Equal(money + 300, Money());
	}
}
