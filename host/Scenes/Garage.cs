/*
 * Loads the game data table and registers a blank texture under CarTex/ for each Item record and a
 * ShowBus/ prefab for each Car record. It then registers the Garage scene. That scene wires a
 * Garage controller to the car buttons, the price labels, three item banners and four upgrade
 * sliders. It also links a GarageUnlockCheck to marks on the tab buttons. BusModel and Items are
 * builders, and the ingame bus prefabs in Ingame.cs call BusModel too.
 */
using System.Collections.Generic;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Garage scene; a ShowBus/NAME prefab for each car's toshow; a blank CarTex/NAME texture for each item.
/// </summary>
public static partial class Scenes
{
	static partial void RegisterGarage()
	{
		// The data must be loaded before DataDictionary is read below. This runs inside
		// Scenes.Register, during GameHost.Start.
		GDEDataManager.Init("gde_data");
		foreach (KeyValuePair<string, object> e in GDEDataManager.DataDictionary)
		{
			var d = (Dictionary<string, object>)e.Value;
			// An Item record does not leave the loop here. It passes on to the Car test below and
			// is skipped there.
			if ((string)d["_gdeSchema"] == "Item") EngineHost.RegisterAsset("CarTex/" + d["resouce"], new Texture());
			if ((string)d["_gdeSchema"] != "Car") continue;
			// car and show are declared inside the loop body, so each prefab lambda captures its
			// own record's values.
			string car = e.Key, show = (string)d["toshow"];
			EngineHost.RegisterPrefab("ShowBus/" + show, () => BusModel(show, car).gameObject);
		}
		EngineHost.RegisterScene("Garage", () =>
		{
			Garage g = Add<Garage>("Garage", null);
			g.busSpace = Obj("BusSpace", null).transform;
			g.leftButton = Obj("Left", null, typeof(Image));
			g.rightButton = Obj("Right", null, typeof(Image));
			GameObject carLock = Tween("CarLock", null);
			g.carNeedMoney = Label("CarNeedMoney", carLock);
			Label("CarNeedRealMoneyText", carLock);
			g.paints = Items("PaintBanner", ItemBuyButton.ItemType.paint);
			g.wheels = Items("WheelBanner", ItemBuyButton.ItemType.wheel);
			g.borads = Items("BoardBanner", ItemBuyButton.ItemType.board);
			GameObject up = Tween("UpgradeBanner", null);
			g.speedLevel = Add<Slider>("Speed", up);
			g.speedMaxLevel = Add<Slider>("SpeedMax", up);
			g.handlLevel = Add<Slider>("Handling", up);
			g.handlMaxLevel = Add<Slider>("HandlingMax", up);
			g.upDateNeedMoney = Label("UpgradeMoney", up);
			Tween("UpgradeButton", up);
			Tween("SpecialOffer", null);
			CoinsLabel();
			PopButtons();
			GarageUnlockCheck check = Add<GarageUnlockCheck>("UnlockCheck", null);
			check.targetGarage = g;
			// Each mark is created as a child of its tab button, which is built inline as a root
			// object.
			check.paintUnlockAvailable = Obj("PaintMark", Obj("PaintButton", null, typeof(Image)));
			check.tyreUnlockAvailable = Obj("TyreMark", Obj("WheelButton", null, typeof(Image)));
			check.upgradeAvailable = Obj("UpgradeMark", Obj("UpgradeTab", null, typeof(Image)));
			Obj("BoardButton", null, typeof(Image));
			// GameObject.Find needs the button that PopButtons created a few lines earlier, so
			// this line must stay after that call.
			check.dailyRed1 = Obj("DailyRed1", GameObject.Find("DailyPanel_WButton"));
			check.dailyRed2 = Obj("DailyRed2", null);
			Obj("Camera", null, typeof(Camera), typeof(CameraTouchControl));
		});
	}

	/// <summary>A bus with the car's PartyBusofWheelModel: a body material that a renderer shows, four wheel holders.</summary>
	static PartyBusofWheelModel BusModel(string name, string car)
	{
		// The object is named after the record's toshow value, and CarName holds the record key.
		PartyBusofWheelModel bus = Add<PartyBusofWheelModel>(name, null);
		bus.CarName = car;
		// The assignment chain's value is the new Material itself, so body gets the same Material
		// given to the renderer.
		bus.body = Add<MeshRenderer>("Body", bus.gameObject).material = new Material();
		GameObject wheels = Obj("Wheels", bus.gameObject);
		bus.currentWheel = new Transform[4];
		// This creates Wheel0 to Wheel3 under one Wheels holder, filling all four slots of
		// currentWheel.
		for (int i = 0; i < 4; i++) bus.currentWheel[i] = Obj("Wheel" + i, wheels).transform;
		return bus;
	}

	/// <summary>A banner tween holding an ItemListCtrl, its plane and an ItemBuyButton template of the type.</summary>
	static ItemListCtrl Items(string banner, ItemBuyButton.ItemType type)
	{
		ItemListCtrl list = Add<ItemListCtrl>("List", Tween(banner, null));
		list.plane = (RectTransform)Obj("Plane", list.gameObject).transform;
		// The template is named after its type, for example "paint", and is the object stored in
		// copyobj.
		ItemBuyButton b = Add<ItemBuyButton>(type.ToString(), list.gameObject);
		b.type = type;
		b.button = b.gameObject.AddComponent<Image>();
		b.paintColor = Add<Image>("Color", b.gameObject);
		b.carlock = Add<Image>("Lock", b.gameObject);
		list.copyobj = b.gameObject;
		return list;
	}
}
