/*
 * Registers the Cover, Loading, Help and Shop scenes and the prefabs that their pop-up buttons
 * open. Each is registered as a builder lambda that creates objects and fills in fields of the
 * game's scripts. Panel, CoinsLabel and PopButtons are shared builders that the Garage and Select
 * scene files also call. The Cover scene's Sound and Music toggles report to the Cover controller.
 * The settings panel's toggles report to that panel's own SoundSetting.
 */
using eeGames.Widget;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Cover, Loading, Help and Shop; the three widget panels; the blank ExitGame and Tip3 prefabs.
/// </summary>
public static partial class Scenes
{
	static void RegisterCover()
	{
		EngineHost.RegisterScene("Cover", () =>
		{
			// Tween gives these objects zero scale, so Cover and Setting stay invisible until
			// their tweens show them.
			GameObject cover = Tween("Cover", null);
			Cover ctrl = cover.AddComponent<Cover>();
			cover.AddComponent<BGMStayCtrl>();
			GameObject setting = Tween("Setting", null);
			SoundSetting sound = setting.AddComponent<SoundSetting>();
			sound.sound = Switch("Sound", setting, ctrl.OnSound);
			sound.music = Switch("Music", setting, ctrl.OnMusic);
			CoinsLabel();
			PopButtons();
		});
		EngineHost.RegisterScene("Loading", () =>
		{
			// Loading and LoadingAnimate share one object, and the animation is linked to the
			// Loading beside it and to a Car child.
			LoadingAnimate anim = Obj("Loading", null, typeof(Loading), typeof(LoadingAnimate)).GetComponent<LoadingAnimate>();
			anim.loading = anim.GetComponent<Loading>();
			anim.car = (RectTransform)Obj("Car", anim.gameObject).transform;
		});
		EngineHost.RegisterScene("Help", () => Tween("Help", null).AddComponent<HelpCtrl>());
		EngineHost.RegisterScene("Shop", () => CoinsLabel());

		// The prefab key and the object name both come from the WidgetName member, so they must
		// stay spelled alike.
		EngineHost.RegisterPrefab("ShopPanle_W", () => Panel(WidgetName.ShopPanle_W, typeof(_ShopPanelW)));
		EngineHost.RegisterPrefab("SettingPanel_W", () =>
		{
			GameObject panel = Panel(WidgetName.SettingPanel_W, typeof(_SettingPanelW), typeof(SoundSetting));
			SoundSetting sound = panel.GetComponent<SoundSetting>();
			// These listeners ignore the bool and call OnSound or OnMusic on every change.
			sound.sound = Switch("Sound", panel, b => sound.OnSound());
			sound.music = Switch("Music", panel, b => sound.OnMusic());
			return panel;
		});
		EngineHost.RegisterPrefab("DailyPanel_W", () =>
		{
			GameObject panel = Panel(WidgetName.DailyPanel_W, typeof(_DailyPanelW), typeof(DailyBonusCtrl));
			_DailyPanelW daily = panel.GetComponent<_DailyPanelW>();
			daily.dailyBonus = panel.GetComponent<DailyBonusCtrl>();
			// Both claim buttons are built without a listener, and only the watch button gets a
			// RewardWatchAdButton.
			daily.claimButton = Press("Claim", panel, null);
			daily.watchClaimButton = Press("WatchClaim", panel, null);
			daily.watchClaimButton.gameObject.AddComponent<RewardWatchAdButton>();
			return panel;
		});
		EngineHost.RegisterPrefab("ExitGame", () => new GameObject("ExitGame"));
		EngineHost.RegisterPrefab("Tip3", () => new GameObject("Tip3"));
	}

	/// <summary>A widget panel with its isOnlyClose button, Close.</summary>
	static GameObject Panel(WidgetName name, params System.Type[] scripts)
	{
		GameObject panel = Obj(name.ToString(), null, scripts);
		// A panel's Close button points back at the panel's own WidgetName and only closes it.
		newPopWinButton close = Add<newPopWinButton>("Close", panel);
		close.curType = name;
		close.isOnlyClose = true;
		return panel;
	}

	static Coins CoinsLabel()
	{
		Coins coins = Add<Coins>("Coins", null);
		coins.text = Label("Text", coins.gameObject);
		return coins;
	}

	/// <summary>A newPopWinButton for each panel and the remove-ads one (to the shop), the back button with its tween, and the house ad.</summary>
	static void PopButtons()
	{
		// This creates one root button per WidgetName value, for example "DailyPanel_WButton".
		// Garage.cs finds that object by name, so renaming a member changes what it finds.
		foreach (WidgetName panel in System.Enum.GetValues(typeof(WidgetName)))
		{
			Add<newPopWinButton>(panel + "Button", null).curType = panel;
		}
		// The remove-ads button is marked by isRemoveAdButton, and its curType is left unset.
		newPopWinButton removeAd = Add<newPopWinButton>("RemoveAdButton", null);
		removeAd.isRemoveAdButton = true;
		Tween("topbackBtn", null).AddComponent<topBack>();
		houseadnew ad = Add<houseadnew>("HouseAd", null);
		// The bottom object is a separate root and not a child of the ad.
		ad.bottom = Obj("HouseAdBottom", null);
	}
}
