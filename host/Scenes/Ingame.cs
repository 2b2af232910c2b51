/*
 * Registers the ingame scene, one Level/LevelN prefab for each of the MapCount × LevelsPerMap
 * levels (six with the constants in Select.cs), and the Bus/car1 and Bus/car2 prefabs. The ingame
 * builder wires a CarParkGameRule to a follow camera and a CarParkUICtrl, whose pause, fail and
 * win panels start inactive. Level builds a road from Piece objects and fills the saved layout
 * lists of a RoadMapCreator. Piece can add a bus stop with a park trigger and two passengers. Bus
 * reuses BusModel from Garage.cs and adds driving components, view points and back lights.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ingame scene; the prefabs Level/Level1 to Level6 (one builder) and Bus/car1, Bus/car2; the paints they load.
/// </summary>
public static partial class Scenes
{
	static partial void RegisterIngame()
	{
		EngineHost.RegisterScene("ingame", () =>
		{
			CarParkGameRule rule = Add<CarParkGameRule>("GameRule", null);
			// These names match the Camera1 to Camera4 children that Bus creates under each bus.
			rule.cameraList = new[] { "Camera1", "Camera2", "Camera3", "Camera4" };
			rule.followCamera = Obj("Camera", null, typeof(Camera)).AddComponent<SmoothFollow>();
			CarParkUICtrl ui = rule.uiCtrl = Add<CarParkUICtrl>("UI", null);
			GameObject u = ui.gameObject;
			ui.gameRule = rule;
			ui.gameTimeText = Label("Time", u);
			ui.goodText = Label("Goods", u);
			ui.infoText = Label("Info", Tween("ShowInfo", u));
			// ClosedPanel hides by zero scale through Tween and also deactivates, so a panel needs
			// both SetActive(true) and its tween to appear.
			ui.pause = ClosedPanel("Pause", u);
			ui.fail = ClosedPanel("Fail", u);
			ui.failInfoText = Label("FailInfo", ui.fail);
			GameObject win = ui.win = ClosedPanel("win", u);
			// The three star tweens and winOver are hidden children of the win panel.
			foreach (string t in new[] { "Star1", "Star2", "Star3", "winOver" }) Tween(t, win);
			ui.starBonue = Label("StarBonus", win);
			ui.timeBonus = Label("GoodBonus", win);
			ui.totalBonus = Label("TotalBonus", win);
			ui.starInfo = Label("StarInfo", win);
			ui.timeInfo = Label("GoodInfo", win);
			ui.blackmask = Obj("BlackMask", u);
			ui.ctrls = new[] { Obj("Ctrl0", u), Obj("Ctrl1", u) };
			Tween("DriverView", u);
			Tween("OpenBusDoor", u);
			// The level's start map adds its guide point after this one.
			Add<GuidePointManeger>("GuidePointManeger", null).guidePointList.Add(Guide("Guide1", null, new Vector3(0, 0, 100)));
		});
		// Each number is copied into a local for its lambda, because the for variable is shared.
		// Without the copy, every prefab would build Level7, the value n has after the loop.
		for (int n = 1; n <= MapCount * LevelsPerMap; n++)
		{
			int level = n;
			EngineHost.RegisterPrefab("Level/Level" + n, () => Level(level));
		}
		foreach (string car in new[] { "car1", "car2" })
		{
			// A foreach variable is new on each pass, so each lambda keeps its own car name.
			EngineHost.RegisterPrefab("Bus/" + car, () => Bus(car));
		}
	}

	static GameObject ClosedPanel(string tweenName, GameObject parent)
	{
		GameObject panel = Tween(tweenName, parent);
		panel.SetActive(false);
		return panel;
	}

	static GuidePoints Guide(string name, GameObject parent, Vector3 at)
	{
		// Each guide point gets a Collider and a MiniMapPoint next to GuidePoints and is placed by
		// local position.
		GameObject g = Obj(name, parent, typeof(GuidePoints), typeof(MiniMapPoint), typeof(Collider));
		g.transform.localPosition = at;
		return g.GetComponent<GuidePoints>();
	}

	static NotificationTrigger Trigger(string name, GameObject parent, string notification)
	{
		// The notification string names what the trigger reports, for example "ParkComplete" or
		// "OutSide".
		NotificationTrigger t = Obj(name, parent, typeof(Collider), typeof(NotificationTrigger)).GetComponent<NotificationTrigger>();
		t.notification = notification;
		return t;
	}

	static GameObject Bus(string car)
	{
		// The car name is used both as the object name and as CarName, for example "car1".
		GameObject bus = BusModel(car, car).gameObject;
		foreach (System.Type t in new[] { typeof(RCCCarControllerV2), typeof(Rigidbody), typeof(Collider) }) bus.AddComponent(t);
		// Camera1 to Camera4 and Dead are empty children that mark views.
		foreach (string view in new[] { "Camera1", "Camera2", "Camera3", "Camera4", "Dead" }) Obj(view, bus);
		Add<MissionArrow>("MissionArrow", bus).target = bus.transform;
		Obj("BackLightLeft", bus, typeof(SpriteRenderer), typeof(BackLight));
		// Only the right light is flagged, and the left one keeps the default isRight.
		Obj("BackLightRight", bus, typeof(SpriteRenderer), typeof(BackLight)).GetComponent<BackLight>().isRight = true;
		return bus;
	}

	/// <summary>A road piece: difficulty 1 easy, 2 medium, 3 hard, 0 none; a stop with two passengers if asked.</summary>
	static GameObject Piece(string name, int difficulty, bool turn, bool busStop)
	{
		Map map = Add<Map>(name, null);
		// At most one flag is set. A difficulty of 2 sets only medium, and 0 or any other number
		// sets none.
		map.easy = difficulty == 1;
		map.medium = difficulty == 2;
		map.hard = difficulty == 3;
		map.isTurn = turn;
		// Without a stop, the piece returns early and busStop stays unset.
		if (!busStop) return map.gameObject;
		GameObject stop = map.busStop = Obj("BusStop", map.gameObject);
		stop.transform.localPosition = new Vector3(8, 0, 0);
		BusRoadInfo info = Add<BusRoadInfo>("Stop", stop);
		// Of the two waypoints, only Way1 is moved, to (2, 0, 0). Way2 stays at the stop's origin.
		info.list = new[] { Obj("Way1", info.gameObject).transform, Obj("Way2", info.gameObject).transform };
		info.list[0].localPosition = new Vector3(2, 0, 0);
		NotificationTrigger park = Trigger("Mission", stop, "ParkComplete");
		park.stop = info.gameObject;
		// The park trigger is tagged MissionPoint and refers back to the Stop object.
		park.tag = "MissionPoint";
		BusParkMission mission = park.gameObject.AddComponent<BusParkMission>();
		// i runs 1 and 2. People1 is placed at x = 5 and People2 at x = 6, and both join the
		// mission's list.
		for (int i = 1; i < 3; i++)
		{
			DancePeople people = Add<DancePeople>("People" + i, stop);
			people.transform.localPosition = new Vector3(4 + i, 0, 0);
			mission.list.Add(people);
		}
		return map.gameObject;
	}

	/// <summary>The start node, the road's saved lists (start, a piece with its stop, a piece without, end), the triggers.</summary>
	static GameObject Level(int n)
	{
		// Piece objects are created as roots, so the road pieces are not children of this level
		// object.
		GameObject level = Obj("Level" + n, null);
		SetCarPositionNode node = Add<SetCarPositionNode>("StartNode", level);
		node.transform.localPosition = new Vector3(0, 0, 5);
		node.meshs = new[] { Add<MeshRenderer>("Marker", node.gameObject) };
		node.meshs[0].material = new Material();
		RoadMapCreator road = Add<RoadMapCreator>("RoadMapCreator", level);
		road.maps = new[] { Piece("Straight", 1, false, true), Piece("Turn", 2, true, true), Piece("Hill", 3, false, false), Piece("Plain", 0, false, false) };
		road.startMap = Piece("StartMap", 0, false, false);
		// This second guide point sits under the start map, after the scene's Guide1 in the
		// manager's list.
		Guide("Guide2", road.startMap, new Vector3(130, 0, 260));
		road.endMap = Piece("EndMap", 0, false, false);
		// The chained assignment sets one easy, one medium and one hard piece.
		road.easyCount = road.mediumCount = road.hardCount = 1;
		// These four lists run in parallel. Entry 0 is Straight at z = 130 with its stop active.
		// Entry 1 is Turn at z = 260 with its stop off.
		road.mapsName = new List<string> { "Straight", "Turn" };
		road.mapsPosition = new List<Vector3> { new Vector3(0, 0, 130), new Vector3(0, 0, 260) };
		road.mapsAnlge = new List<Vector3> { Vector3.zero, Vector3.zero };
		road.stopsActive = new List<bool> { true, false };
		road.endMapPosition = new Vector3(130, 0, 260);
		// The end map sits at the last piece's position, turned 270 degrees about y.
		road.endMapAngle = new Vector3(0, 270, 0);
		// z takes the values 255 and 265, and 275 fails the test, so there are two park spots that
		// share the end map's angle.
		for (int z = 255; z < 270; z += 10) road.endParklist.Add(new ParkinfoItem { endPosition = new Vector3(130, 0, z), endRotation = road.endMapAngle });
		// The final trigger is placed under the road creator, and the outside trigger under the
		// level.
		Trigger("FinalPointLoad", road.gameObject, "MissionComplete");
		Trigger("Outside", level, "OutSide");
		LevelTools(level);
		return level;
	}
}
