/*
 * Registers three selection scenes. SceneSelect builds one _SceneButton per map and one _LevelIcon
 * per level of a map, adding each to the list its controller holds. It also builds a hidden
 * unlock-purchase tween with coin and money labels. MapSelect and LevelSelect each build a single
 * template object under a LevelListMaker and set it as the maker's copy. LevelSelect also adds a
 * two-page selector with page dots. Stars builds the three star images used by both icon builders.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// SceneSelect (the _SceneSelect screen), and the older MapSelect and LevelSelect screens.
/// </summary>
public static partial class Scenes
{
	// As laid out for the data: three maps of two levels each.
	const int MapCount = 3, LevelsPerMap = 2;

	static partial void RegisterSelect()
	{
		EngineHost.RegisterScene("SceneSelect", () =>
		{
			_SceneSelect sel = Add<_SceneSelect>("_SceneSelect", null);
			GameObject go = sel.gameObject;
			// i runs 1 to MapCount, giving Map1 to Map3 with the current constants.
			for (int i = 1; i <= MapCount; i++)
			{
				_SceneButton b = Add<_SceneButton>("Map" + i, go);
				b.sceneName = Label("Name", b.gameObject);
				b.view = Add<Image>("View", b.gameObject);
				b.lockImage = Add<Image>("Lock", b.gameObject);
				b.outLine = Add<Image>("OutLine", b.gameObject);
				sel.sceneList.Add(b.gameObject);
			}
			// The tween name is "levelSelect" while the object is named "Levels". The false
			// argument makes it start at zero scale.
			sel.levels = Tween("levelSelect", go, false, "Levels");
			sel.levelSelect = sel.levels.AddComponent<_LevelSelect>();
			// There is one icon per level of a single map, Level1 and Level2, under the Levels
			// object.
			for (int i = 1; i <= LevelsPerMap; i++)
			{
				_LevelIcon icon = Add<_LevelIcon>("Level" + i, sel.levels);
				icon.levelText = Label("Text", icon.gameObject);
				icon.lockimage = Add<Image>("Lock", icon.gameObject);
				icon.stars = Stars(icon.gameObject);
				sel.levelSelect.levelList.Add(icon.gameObject);
			}
			sel.buyUnlock = Tween("UnlockBuy", go);
			sel.needCoin = Label("Coin", sel.buyUnlock);
			sel.needMoney = Label("Usd", sel.buyUnlock);
			// The watch-ad button is a child of the hidden UnlockBuy tween.
			sel.WatchADsReward = Add<RewardWatchAdButton>("WatchAd", sel.buyUnlock);
			CoinsLabel();
		});

		EngineHost.RegisterScene("MapSelect", () =>
		{
			SceneSelect sel = Add<SceneSelect>("SceneSelect", null);
			sel.sceneCreator = Add<LevelListMaker>("List", sel.gameObject);
			// The template carries both SceneButton and UnlockAnimate and is a child of the list
			// maker.
			GameObject t = Obj("SceneButton", sel.sceneCreator.gameObject, typeof(SceneButton), typeof(UnlockAnimate));
			SceneButton b = t.GetComponent<SceneButton>();
			sel.sceneCreator.copy = t;
			b.sceneName = Label("Name", t);
			b.needCoin = Label("Coin", t);
			b.needMoney = Label("Usd", t);
			b.view = Add<Image>("View", t);
			b.lockImage = Add<Image>("Lock", t);
			b.outLine = Add<Image>("OutLine", t);
			// Both buy buttons are built without listeners and stored as plain GameObjects.
			b.buyButton = Press("BuyButton", t, null).gameObject;
			b.buyButton2 = Press("BuyButton2", t, null).gameObject;
			// Info, Next and the Big* objects are roots and not children of the selector.
			sel.info = Label("Info", null);
			sel.nextButton = Press("Next", null, null);
			Add<Image>("BigView", null);
			Label("BigText", null);
			Add<Image>("BigLock", null);
			// These two markers are placed by world position, 100 apart on x at y = -200.
			Obj("ButtonPosition", null).transform.position = new Vector3(100, -200, 0);
			Obj("Button2Position", null).transform.position = new Vector3(200, -200, 0);
		});

		EngineHost.RegisterScene("LevelSelect", () =>
		{
			LevelSelect sel = Add<LevelSelect>("LevelSelect", null);
			sel.maker = Add<LevelListMaker>("List", sel.gameObject);
			// The icon is both a child of the maker and the maker's copy.
			LevelIcon icon = Add<LevelIcon>("LevelIcon", sel.maker.gameObject);
			sel.maker.copy = icon.gameObject;
			icon.levelText = Label("Text", icon.gameObject);
			icon.lockimage = Add<Image>("Lock", icon.gameObject);
			icon.star = Add<Image>("Stars", icon.gameObject);
			// The star row is built under the Stars image, so Star1 to Star3 sit beneath it.
			icon.stars = Stars(icon.star.gameObject);
			// Resources.Load gives null when no Sprite exists at that path.
			icon.lightStar = Resources.Load<Sprite>("LightStar");
			icon.darkStar = Resources.Load<Sprite>("DarkStar");
			GameObject pages = Obj("SelectType1", null, typeof(SelectType1), typeof(PagePoint1));
			sel.pageSelect = pages.GetComponent<SelectType1>();
			sel.pageSelect.maxPage = 2;
			PagePoint1 dots = pages.GetComponent<PagePoint1>();
			// The page dots are linked to the selector on the same object, whose maxPage is 2.
			dots.selector = sel.pageSelect;
			dots.choosePoint = Resources.Load<Sprite>("PointOn");
			dots.noChoosePoint = Resources.Load<Sprite>("Point");
		});
	}

	static Image[] Stars(GameObject row)
	{
		// The three images are returned in order Star1, Star2, Star3.
		return new[] { Add<Image>("Star1", row), Add<Image>("Star2", row), Add<Image>("Star3", row) };
	}
}
