/*
 * These tests drive the SceneSelect, MapSelect and LevelSelect scenes through GameHost the way a
 * player would, by sending scripted call, show and wait lines and matching the text that comes
 * back. Between runs they read or change user and scene data through Main.Sington(), and set
 * SDKManager's adAvailable and paid flags to choose the ad and billing outcomes. Each test must
 * call Start before its first Run.
 */
using GameDataEditor;
using UnityEngine;
using Xunit;

/// <summary>SceneSelect, and the older MapSelect and LevelSelect screens.</summary>
public class SelectTests : Play
{
	/// <summary>
	/// Tests write fields such as money and nowlevel here directly to set up a case before the next
	/// Run.
	/// </summary>
	static GDEUserDataData User => Main.Sington().GetUserData();

	/// <summary>
	/// Returns whatever TryGetCustom leaves in data, so an unknown key raises no error here.
	/// </summary>
	static GDESceneDataData Map(string key)
	{
		Main.Sington().GetGameData().TryGetCustom(key, out GDESceneDataData data);
		return data;
	}

	[Fact]
	public void SceneSelectShowsTheChosenMapsLevelsOrPrices()
	{
		Start("SceneSelect");
		string start = Run("show Map1/OutLine", "show Map2/OutLine", "show Map3/OutLine");
		// Splitting on "disabled" and subtracting one counts its matches: two of the three
		// outlines are disabled, so exactly one map starts highlighted.
		Assert.Equal(2, start.Split("disabled").Length - 1);
		Main.Sington().GetNowLevelData(1).nowStars = 2;
		// Clicking Map3 and then Map1 must leave nowScene at scene1, so the last click wins.
		string map1 = Run("call Map3 OnClick", "call Map1 OnClick", "wait 0.5", "show Levels", "show Level1/Text", "show Level1/Lock", "show Level1/Star2", "show Level1/Star3", "show Level2/Lock");
		Assert.Equal("scene1", User.nowScene);
		// Expects level 1 to show "1" with its lock inactive, Star2 drawn from the nowStars set
		// above, Star3 disabled, and level 2's lock active.
		Assert.Matches("levelSelect shown\n.*text \"1\"\n.*\\| inactive.*\n.*\\)\n.*disabled\n.*\\| active", map1);
		string map3 = Run("call Map3 OnClick", "wait 0.5", "show UnlockBuy", "show Coin", "show Usd", "show WatchAd");
		Assert.Matches("UnlockBuy shown\n.*text \"1500\"\n.*text \"Watch Ad To Unlock\"\n.*\\| active", map3);
		// Map3 is offered for 1500 coins or an ad, but Map2 hides the ad button.
		Assert.Contains("WatchAd | inactive", Run("call Map2 OnClick", "show WatchAd"));
		Assert.Matches("scene Loading\n(.|\n)*Garage", Run("call _SceneSelect OnBack", "wait 1.05"));
	}

	[Fact]
	public void SceneSelectUnlocksByCoinsAdOrBilling()
	{
		Start("SceneSelect");
		// The starting coins are below Map3's 1500, so the buy reports "Not enough cash!". The
		// second OnYes closes that window, which leaves one widget on the stack.
		string few = Run("call Map3 OnClick", "call _SceneSelect OnBuy", "call InfoWindows OnYes", "show InfoWindows/Info", "call InfoWindows OnYes");
		Assert.Contains("Not enough cash!", few);
		Assert.Equal(1, eeGames.Widget.WidgetManager.Instance.nowStackSize);
		Assert.Contains("No ads available", Run("call WatchAd OnPointerClick"));
		// Once an ad is available, watching it unlocks scene3 and opens its levels.
		SDKManager.Instance().adAvailable = true;
		Assert.Contains("levelSelect shown", Run("call WatchAd OnPointerClick", "show Levels"));
		Assert.True(Map("scene3").isunlcok);
		// Billing fails without the paid flag and leaves scene2 locked. With the flag it unlocks
		// and selects scene2, and money must then read 1000.
		Assert.Contains("not paid", Run("call Map2 OnClick", "call _SceneSelect OnBuyByRealMoney"));
		Assert.False(Map("scene2").isunlcok);
		SDKManager.Instance().paid = true;
		Run("call _SceneSelect OnBuyByRealMoney");
		Assert.True(Map("scene2").isunlcok);
		Assert.Equal("scene2", User.nowScene);
		Assert.Equal(1000, User.money);
	}

	[Fact]
	public void LevelIconStartsOnlyAnUnlockedLevel()
	{
		Start("SceneSelect");
		Run("call Map1 OnClick");
		User.nowlevel = 2;
		// Level 2 is locked, so the click only plays a sound: no scene loads and nowlevel keeps
		// the 2 set above.
		string locked = Run("call Level2 OnClick", "wait 1.05");
		Assert.Contains("sound Menu_Click01", locked);
		Assert.DoesNotContain("scene", locked);
		Assert.Equal(2, User.nowlevel);
		Assert.Matches("scene Loading\n(.|\n)*ingame", Run("call Level1 OnClick", "wait 1.05"));
		Assert.Equal(1, User.nowlevel);
	}

	[Fact]
	public void MapBoughtAtExactlyItsPriceShowsLevelsNumberedByKey()
	{
		Start("SceneSelect");
		// With money equal to Map2's price, buying it succeeds and leaves exactly 0.
		User.money = 800;
		Main.Sington().GetNowLevelData(3).isunlcok = true;
		Run("call Map2 OnClick", "call _SceneSelect OnBuy", "call InfoWindows OnYes");
		Assert.Equal(0, User.money);
		Assert.True(Map("scene2").isunlcok);
		// Level data 3 is unlocked, so Map2's first icon shows "3" and selects level 3. Icons are
		// numbered by level key, not by position.
		Assert.Contains("text \"3\"", Run("show Level1/Text"));
		Run("call Level1 OnClick");
		Assert.Equal(3, User.nowlevel);
	}

	[Fact]
	public void MapSelectShowsAndChoosesMaps()
	{
		Start("MapSelect");
		string list = Run("list");
		Assert.Equal(3, list.Split("SceneButton(Clone)\n").Length - 1);
		Assert.Equal(1, list.Split("OutLine\n").Length - 1);
		// The initial view shows City, its scene1 icon, BigLock scaled to zero and an info text
		// starting "Drive".
		Assert.Matches("text \"City\"\n.*Icon/scene1.*\n.*scale \\(0.00.*\n.*text \"Drive", Run("show BigText", "show BigView", "show BigLock", "show Info"));
		string two = Run("call SceneButton(Clone)#2 OnClick", "show BigText", "show BigLock", "show Info", "show Next");
		// Choosing the second button shows Harbour, scales the lock to 1, and shows 0.500 on the
		// Next line.
		Assert.Matches("Harbour\"\n.*scale \\(1.00.*\n.*Narrow.*\n.*0.500", two);
		Assert.Equal("scene2", User.nowScene);
		Assert.Equal(GameHost.Find("Button2Position", false).transform.position, GameHost.Find("BuyButton2", false).transform.position);
		Assert.Contains("unlock this MAP", Run("call SceneSelect OnNext", "show InfoWindows/Info", "call InfoWindows OnNo"));
		Transform button = GameHost.Find("SceneButton(Clone)#2", false).transform;
		Vector3 at = button.localPosition;
		// Shake moves the button only briefly: after a further 0.5 s it is back at its exact
		// start.
		Run("call SceneSelect Shake", "wait 0.1");
		Assert.NotEqual(at, button.localPosition);
		Run("wait 0.5");
		Assert.Equal(at, button.localPosition);
		Assert.EndsWith("scene Cover\n", Run("call SceneSelect OnBack", "wait 2.1"));
	}

	[Fact]
	public void MapSelectUnlocksByCoinsOrBilling()
	{
		Start("MapSelect");
		User.money = 800;
		Assert.Contains("not paid", Run("call SceneButton(Clone)#2 OnClick", "call SceneButton(Clone)#2 OnBuyByRealMoney"));
		Run("call SceneSelect OnNext", "call InfoWindows OnYes");
		Assert.Equal(0, User.money);
		Assert.True(Map("scene2").isunlcok);
		// With 0 coins left, trying to buy scene3 leads through two dialogs to the Shop scene.
		Assert.Contains("scene Shop", Run("call SceneButton(Clone)#3 OnClick", "call SceneSelect OnNext", "call InfoWindows OnYes", "call InfoWindows OnYes", "wait 2.1"));
		// The restart keeps the save, so scene2 stays bought.
		Start("MapSelect");
		SDKManager.Instance().paid = true;
		Run("call SceneButton(Clone)#3 OnClick", "call SceneButton(Clone)#3 OnBuyByRealMoney");
		Assert.True(Map("scene3").isunlcok);
		Assert.Contains("scene Loading", Run("call SceneSelect OnNext"));
	}

	[Fact]
	public void LevelSelectListsLevelsAndPageDots()
	{
		Start("LevelSelect");
		Main.Sington().GetNowLevelData(1).nowStars = 2;
		// Starting again keeps the save, so the icons are built with the nowStars set above.
		Start("LevelSelect");
		string icons = Run("show Text#1", "show Lock#1", "show Star2#1", "show Star3#1", "show Text#2", "show Lock#2");
		// Level 1 shows a lit Star2 and a dark Star3. Level 2 has empty text and an active lock.
		Assert.Matches("\"1\"\n.*disabled\n.*LightStar.*\n.*DarkStar.*\n.*\"\"\n.*\\)\n", icons);
		Assert.Matches("PointOn.*\n.*image Point ", Run("wait 0.2", "show point0", "show point1"));
		// Two NextPage calls move the lit dot to point1, and LastPage returns it to point0.
		Assert.Matches("image Point .*\n.*PointOn", Run("call SelectType1 NextPage", "call SelectType1 NextPage", "wait 0.1", "show point0", "show point1"));
		Assert.Contains("PointOn", Run("call SelectType1 LastPage", "wait 0.1", "show point0"));
		Assert.Contains("PointOn", Run("call SelectType1 Creat", "call SelectType1 NextPage", "wait 0.1", "show point1"));
		// Icon 2 is locked, so clicking it loads no scene.
		Assert.DoesNotContain("scene", Run("call LevelIcon(Clone)#2 OnClick"));
		Assert.Matches("scene Loading\n(.|\n)*Garage", Run("call LevelSelect Back", "wait 1.05"));
	}
}
