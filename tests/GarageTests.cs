/*
 * Exercises the garage scene: browsing cars, buying and upgrading with coins or with store
 * payments, wearing or buying paints, wheels and boards, the marks that flag what the coins can
 * buy, the daily panel and the touch camera. Helpers read the current user record and data entries
 * from the game data, so the asserts can check what each click saved. Show turns names into show
 * commands for one text log. Dialogs are answered through the Yes and Coin constants, which click
 * their buttons by path.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using Xunit;

/// <summary>The garage.</summary>
public class GarageTests : Play
{
	const string Yes = "call InfoWindows/Yes OnPointerClick", Coin = "call WatchAdToUnlockItem/Coin OnPointerClick";

	/// <summary>
	/// Every name gets the show prefix and all of them run in one batch, so a single returned
	/// string holds every state.
	/// </summary>
	static string Show(params string[] o) { return Run(o.Select(x => "show " + x).ToArray()); }
	static GDEUserDataData User { get { return Main.Sington().GetUserData(); } }
	/// <summary>
	/// Asserts that each expected fragment appears in the text p.
	/// </summary>
	static void Has(string p, params string[] s) { foreach (string x in s) Assert.Contains(x, p); }
	/// <summary>
	/// Looks up a data entry by key and returns whatever TryGetCustom put in v; the success flag is
	/// dropped.
	/// </summary>
	static T Data<T>(string key) where T : IGDEData, new() { Main.Sington().GetGameData().TryGetCustom(key, out T v); return v; }

	[Fact]
	public void OpensOnTheUsersCarAndBrowsesToTheEnds()
	{
		Start("Cover");
		User.nowcar = "car2";
		string p = Run("call Cover OnPlayer", "wait 3", "list") + Show("CarLock", "Right", "CarNeedMoney", "CarNeedRealMoneyText", "UpgradeMoney", "Speed", "SpeedMax", "HandlingMax");
		Assert.DoesNotContain("car1(Clone)", p);
		// car2 is locked and costs 3000 coins or $2.99, with an upgrade price of 500. Right is
		// inactive because car2 is the last car.
		Has(p, "car2(Clone)/Body", "CarLock shown", "Right | inactive", "\"3000\"", "\"$2.99\"", "\"500\"", "slider 0.643", "slider 1\n");
		// One Right and two Lefts must clamp at both ends, leaving the first car, car1, shown and
		// unlocked with Left inactive.
		p = Run("call Garage OnRight", "call Garage OnLeft", "call Garage OnLeft", "wait 0.5") + Show("CarLock", "Left", "Right", "Speed", "Handling", "HandlingMax");
		Has(p, "CarLock hidden", "Left | inactive", "Right | active", "slider 0.571", "slider 0.5\n", "slider 0.917");
	}

	[Fact]
	public void TabsSwitchBannersAndBackLeads()
	{
		Start("Garage");
		// The wait lets the banner tweens finish before show reads their state.
		string p = Run("call Garage WheelClick", "call Garage ShowSpecial", "wait 0.5") + Show("WheelBanner", "PaintBanner", "SpecialOffer");
		Has(p, "WheelBanner shown", "PaintBanner hidden", "SpecialOffer shown");
		p = Run("call Garage UpgradeClick", "call Garage hideSpecial", "wait 0.5") + Show("UpgradeBanner", "WheelBanner", "SpecialOffer");
		Has(p, "UpgradeBanner shown", "WheelBanner hidden", "SpecialOffer hidden");
		p = Run("call Garage BoardClick", "wait 0.5") + Show("BoardBanner", "BoardButton", "PaintButton");
		Assert.Contains("BoardBanner shown", p);
		// The selected tab's colour starts at 1.000 and the paint tab's at 0.500, so the chosen
		// tab is the brighter one.
		Assert.Matches("BoardButton .*RGBA\\(1.000.*\n.*PaintButton .*RGBA\\(0.500", p);
		Assert.EndsWith("scene Cover\n", Run("call Garage OnBack", "wait 2.1"));
	}

	[Fact]
	public void BuyingACarTakesThePriceOrSendsToTheShop()
	{
		Start("Garage");
		// 2999 is one coin short of car2's 3000. The dialog says so, confirming it opens the shop
		// panel, and the car stays locked. At exactly 3000 the buy goes through and leaves 0.
		User.money = 2999;
		string p = Run("call Garage OnRight", "call Garage BuyCar", Yes, "show InfoWindows/Info", Yes, "list");
		Has(p, "Not enough cash!", "ShopPanle_W(Clone)");
		Assert.False(Data<GDECarData>("car2").isunlcok);
		User.money = 3000;
		p = Run("call Garage BuyCar", "show InfoWindows/Info", Yes, "wait 0.5", "show CarLock");
		Has(p, "buy this vehicle", "CarLock hidden");
		Assert.Equal(0, User.money);
		Assert.True(Data<GDECarData>("car2").isunlcok);
	}

	[Fact]
	public void UpgradeTakesThePriceUpToLevelFive()
	{
		Start("Garage");
		// An upgrade of car1 costs 300: with 299 it fails, and with 300 it takes the car from
		// level 0 to 1 and empties the coins. No closes the failed dialog before the retry.
		User.money = 299;
		Assert.Contains("Not enough cash!", Run("call Garage OnClickUpdate", Yes, "show InfoWindows/Info"));
		User.money = 300;
		Assert.Contains("slider 0.629", Run("call InfoWindows/No OnPointerClick", "call Garage OnClickUpdate", Yes, "show Speed"));
		Assert.Equal(0, User.money);
		Assert.Equal(1, Data<GDECarData>("car1").nowLevel);
		// From level 4 one more upgrade reaches 5. After that the button hides and the mark stays
		// inactive even with 1000 coins.
		Data<GDECarData>("car1").nowLevel = 4;
		User.money = 300;
		Run("call Garage OnClickUpdate", Yes);
		User.money = 1000;
		string p = Run("wait 0.5") + Show("UpgradeButton", "Speed", "UpgradeMark");
		Has(p, "UpgradeButton hidden", "slider 0.857", "UpgradeMark | inactive");
	}

	[Fact]
	public void RealMoneyBuysOnlyWhenTheStorePays()
	{
		Start("Garage");
		// Without payment both store bills are refused and nothing changes. Once SDKManager
		// reports paid, car2 is unlocked and levelled, and the coins stay at 1000 because these
		// buys are in real money.
		string p = Run("call Garage OnFullUpdate", "call Garage OnRight", "call Garage OnRealMoneyBuy");
		Has(p, "bill fullupgrade_car1: not paid", "bill buy_car2: not paid");
		Assert.False(Data<GDECarData>("car2").isunlcok);
		Assert.Equal(0, Data<GDECarData>("car1").nowLevel);
		SDKManager.Instance().paid = true;
		Run("call Garage OnRealMoneyBuy", "call Garage OnFullUpdate");
		Assert.True(Data<GDECarData>("car2").isunlcok);
		Assert.Equal(1, Data<GDECarData>("car2").nowLevel);
		Assert.Equal(1000, User.money);
	}

	[Fact]
	public void ItemsAreWornOrBoughtAndSaved()
	{
		Start("Garage");
		// No ad can be watched for paint 2, so the dialog reports it, and the Coin option buys the
		// paint and switches the body texture.
		string p = Run("call paint(Clone)#2 OnClick", "call WatchAdToUnlockItem/WatchAd OnPointerClick", "show InfoWindows/Info", Coin, "show Body");
		Has(p, WatchAdToUnlockItem.noAdsAvailable, "CarTex/car1_paint2");
		p = Run("call wheel(Clone)#2 OnClick", Coin, "call board(Clone) OnClick", Coin, "list");
		// Wheel 2 is fitted on four wheel objects. Together the three purchases use up the 1000
		// coins.
		Assert.Equal(4, p.Split("Wheel/wheel2(Clone)").Length - 1);
		Assert.Equal(0, User.money);
		Assert.True(Data<GDEItemData>("car1_board1").isunlcok);
		// After a restart the bought paint and wheel are still fitted. Choosing paint 1 again is
		// saved as well.
		Start("Garage");
		Assert.Contains("CarTex/car1_paint2", Run("show Body"));
		Assert.Equal("car1_wheel2", Data<GDECarData>("car1").nowwheel.Key);
		Assert.Contains("CarTex/car1_paint1", Run("call paint(Clone)#1 OnClick", "show Body"));
		Assert.Equal("car1_paint1", Data<GDECarData>("car1").nowpaint.Key);
	}

	[Fact]
	public void LockedItemWithoutCoinsOrAdOptionAsks()
	{
		Start("Garage");
		// 199 coins do not buy paint 2, so it stays locked. With the ad option off, the wheel
		// button asks directly to buy the tyre.
		User.money = 199;
		Assert.Contains("Not enough cash!", Run("call paint(Clone)#2 OnClick", Coin, "show InfoWindows/Info"));
		Assert.False(Data<GDEItemData>("car1_paint2").isunlcok);
		GameHost.Find("wheel(Clone)#2", false).GetComponent<ItemBuyButton>().watchAdOption = false;
		Assert.Contains("buy this tyre?", Run("call InfoWindows/No OnPointerClick", "call wheel(Clone)#2 OnClick", "show InfoWindows/Info"));
	}

	[Fact]
	public void PlaySavesTheShownCar()
	{
		Start("Garage");
		Assert.Contains("SceneSelect", Run("call Garage OnRight", "call Garage Play", "wait 2.1"));
		Assert.Equal("car2", User.nowcar);
	}

	[Fact]
	public void MarkersFollowCoinsAndDailyClaims()
	{
		Start("Garage");
		string[] marks = { "PaintMark", "TyreMark", "UpgradeMark", "DailyRed1" };
		Assert.DoesNotContain("inactive", Run("wait 0.3") + Show(marks));
		// Claiming the daily bonus and dropping to 199 coins hides the three buy marks. DailyRed1
		// stays until the ad claim is made too.
		Run("call DailyPanel_W(Clone) Claim");
		User.money = 199;
		string p = Run("wait 0.3") + Show(marks);
		Assert.Equal(3, p.Split("inactive").Length - 1);
		Assert.Contains("DailyRed1 | active", p);
		Assert.Contains("DailyRed1 | inactive", Run("call DailyPanel_W(Clone) ClaimByAd", "wait 0.3", "show DailyRed1"));
		User.money = 10000;
		// After switching to car2 the list holds no mark objects, even with 10000 coins.
		Assert.DoesNotContain("Mark", Run("call Garage OnRight", "wait 0.3", "list"));
	}

	[Fact]
	public void DailyPanelOpensUntilTodaysBonusIsClaimed()
	{
		Start("Garage");
		// The daily panel opens by itself on entering the garage. Once the bonus is claimed, the
		// next start leaves it closed.
		Assert.Contains("DailyPanel_W(Clone)", Run("list"));
		Run("call DailyPanel_W(Clone) Claim");
		Start("Garage");
		Assert.DoesNotContain("DailyPanel_W(Clone)", Run("list"));
	}

	[Fact]
	public void CameraTurnsByAxesAndByItselfOnlyInAuto()
	{
		Start("Garage");
		CameraTouchControl cam = GameHost.Find("Camera", false).GetComponent<CameraTouchControl>();
		// Holding TY at -100 for one second brings the pitch to 89, while the yaw reaches 10 to
		// 10.5.
		Run("axis TY -100", "wait 1");
		float y = cam.angle.y;
		Assert.Equal(89, cam.angle.x);
		Assert.InRange(y, 10, 10.5f);
		// In manual mode, TY at 100 brings the pitch down to 2, and with TX at 1 the yaw moves
		// about another 10 in the second.
		Run("axis TY 100", "axis TX 1", "call Camera setManual", "wait 1");
		Assert.Equal(2, cam.angle.x);
		Assert.InRange(cam.angle.y - y, 9.9f, 10.1f);
		// After setAutoWithDelay the yaw holds still for 4.9 seconds. By 6 seconds the self-turn
		// has added roughly another 10.
		Run("axis TX 0", "call Camera setAutoWithDelay", "wait 4.9");
		Assert.InRange(cam.angle.y - y, 9.9f, 10.1f);
		Run("wait 1.1");
		Assert.InRange(cam.angle.y - y, 19, 21);
		Assert.InRange(cam.transform.eulerAngles.y, 10, 30);
	}
}
