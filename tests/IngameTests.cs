/*
 * Plays the ingame scene through the text host and reads the live CarParkGameRule instance: bus
 * placement and stats, the passenger stop, the guide arrow, winning, failing, pause, the camera
 * cycle, navigation and the road layout. Triggers fire by calling OnTriggerEnter with car1(Clone)
 * as the other collider, through the Enter suffix. Waits advance game time, so timed sequences are
 * checked at set moments. Coins, stars and levels are read back from the saved game data.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Playing a level.</summary>
public class IngameTests : Play
{
	const string Enter = " OnTriggerEnter @car1(Clone)";
	static CarParkGameRule Rule { get { return CarParkGameRule.single; } }
	static Transform Get(string name) { return GameHost.Find(name, true).transform; }

	[Fact]
	public void StartPutsTheUsersBusAtTheStartAndRunsTheClock()
	{
		Start("ingame");
		// The car and its level are set after a first start, so the second start loads car2 with
		// them.
		Main.Sington().GetUserData().nowcar = "car2";
		Main.Sington().GetGameData().TryGetCustom("car2", out GameDataEditor.GDECarData car);
		car.nowLevel = 1;
		Start("ingame");
		string o = Run("wait 1.5", "show Time", "show Goods", "show car2(Clone)/Body", "wait 0.6", "list");
		Assert.Equal(Get("StartNode").position, Rule.userCar.transform.position);
		Assert.Equal(new[] { 40f, 50f }, new[] { Rule.userCar.steerAngle, Rule.userCar.maxspeed });
		Assert.Equal("Wheel/wheel1(Clone)", Rule.userCar.RearLeftWheelTransform.name);
		// After 1.5 seconds the clock reads 01:58 and no passenger is aboard (0/1). The tip
		// appears by 2.1 seconds.
		foreach (string s in new[] { "playlist InGame", "\"01:58\"", "\"0/1\"", "CarTex/car2_paint1", "Tip3(Clone)" }) Assert.Contains(s, o);
	}

	[Fact]
	public void AtTheStopThePassengersBoardOneAfterAnother()
	{
		Start("ingame");
		Transform p1 = Get("People1"), p2 = Get("People2");
		// Entering the stop takes control away and switches to Camera2. By 1.6 seconds the first
		// passenger is walking in, and by 3.0 seconds it has boarded while the second stands at x
		// 6. The clock is frozen while they board.
		Run("wait 0.5", "call Mission" + Enter, "wait 1.6");
		float time = Rule.time;
		Assert.False(Rule.userCar.canControl);
		Assert.Equal("Camera2", Rule.followCamera.nowView);
		Assert.True(p1.localPosition.x < 5);
		Run("wait 1.4");
		Assert.False(p1.gameObject.activeSelf);
		Assert.Equal(6, p2.localPosition.x);
		Assert.Equal(time, Rule.time);
		// By 5 seconds the count reads 1/1, both figures are gone, and control and Camera1 are
		// back. Half a second later the clock runs again.
		Assert.Contains("\"1/1\"", Run("wait 2", "show Goods"));
		Assert.False(p2.gameObject.activeSelf);
		Assert.True(Rule.userCar.canControl);
		Assert.Equal("Camera1", Rule.followCamera.nowView);
		Run("wait 0.5");
		Assert.True(Rule.time < time);
	}

	[Fact]
	public void GuideArrowPointsAtTheActivePointInRangeAndGoes()
	{
		Start("ingame");
		Transform bus = Rule.userCar.transform, arrow = Get("MissionArrow");
		// Moves the bus, lets one 0.1 second frame pass, and reports whether the arrow is at full
		// scale, that is, shown.
		Func<float, float, bool> shown = (x, z) => { bus.position = new Vector3(x, 0, z); Run("wait 0.1"); return arrow.localScale == Vector3.one; };
		Assert.True(shown(-50, 50));
		// From (-50, 50) the arrow heads at π/4, measured from +z toward +x.
		Assert.Equal(Math.PI / 4, Math.Atan2(arrow.forward.x, arrow.forward.z), 2);
		// The range edges are z 90 and -30, and both still show the arrow; 90.1 and -30.1 do not.
		Assert.Equal(new[] { true, false, true, false }, new[] { shown(0, 90), shown(0, 90.1f), shown(0, -30), shown(0, -30.1f) });
		// Guide1 moves the target on: at the origin it is out of range, and from (90, 260) the
		// arrow points along +x. After Guide2 the arrow leaves the list.
		Run("call Guide1" + Enter);
		Assert.False(shown(0, 0));
		Assert.True(shown(90, 260));
		Assert.Equal(Math.PI / 2, Math.Atan2(arrow.forward.x, arrow.forward.z), 2);
		Assert.DoesNotContain("MissionArrow", Run("call Guide2" + Enter, "wait 0.1", "list"));
	}

	[Fact]
	public void WinShowsTheStarsPaysAndUnlocksTheNextLevel()
	{
		Start("ingame");
		// A trigger from anything but the user's car must not finish the level.
		Assert.DoesNotContain("LevelComplete", Run("call FinalPointLoad OnTriggerEnter @Outside", "wait 0.1"));
		// Reaching the end after boarding halves timeScale. The win panel is still inactive 1.9
		// seconds later, and the stars and footer come in over the next seconds.
		string o = Run("call Mission" + Enter, "wait 5", "call FinalPointLoad" + Enter, "wait 1.9", "show win");
		Assert.Equal(0.5f, Time.timeScale);
		Assert.Contains("sound LevelComplete", o);
		Assert.Contains("win | inactive", o);
		o = Run("wait 0.2", "show Star3", "show winOver", "wait 2.7", "show winOver", "show TotalBonus", "show StarInfo", "show GoodInfo");
		foreach (string s in new[] { "Star3 shown", "winOver hidden", "winOver shown", "\"350\"", "\"x3    x50\"", "\"x1    x200\"" }) Assert.Contains(s, o);
		// The bonus of 350 is 3 stars × 50 plus 1 passenger × 200. Added to the default 1000
		// coins, it gives 1350.
		Assert.Equal(1350, Main.Sington().GetUserData().money);
		Assert.Equal(3, Main.Sington().GetNowLevelData(1).nowStars);
		Assert.True(Main.Sington().GetNowLevelData(2).isunlcok);
		// Finishing level 6 without the stop adds 200 more coins and unlocks level 7.
		Main.Sington().GetUserData().nowlevel = 6;
		Start("ingame");
		Assert.Contains("Level6(Clone)", Run("call FinalPointLoad" + Enter, "wait 5", "list"));
		Assert.True(Main.Sington().GetNowLevelData(7).isunlcok);
		Assert.Equal(1550, Main.Sington().GetUserData().money);
	}

	[Fact]
	public void TimeOutOrCrashOpensTheFailPanelOnce()
	{
		Start("ingame");
		// With 0.5 seconds left, time runs out within 1.6 seconds. A later crash must not change
		// the TIME IS OUT! text or replay the sound.
		Rule.time = 0.5f;
		string o = Run("wait 1.6", "show Fail", "show FailInfo", "call Outside" + Enter, "wait 6", "show FailInfo");
		Assert.Contains("Fail | active", o);
		Assert.Equal(2, o.Split("TIME IS OUT!").Length - 1);
		Assert.Single(o.Split('\n'), "sound TimeOut");
		Start("ingame");
		// Two crash triggers play the sound once and switch to the Dead camera view. The message
		// is still empty at 4.9 seconds and is set by 5.1.
		o = Run("call Outside" + Enter, "call Outside" + Enter, "wait 4.9", "show FailInfo", "wait 0.2", "show FailInfo");
		Assert.Equal("Dead", Rule.followCamera.nowView);
		Assert.Matches("\"\"[\\s\\S]*\"VEHICLE CRASHED!\"", o);
		Assert.Single(o.Split('\n'), "sound TimeOut");
	}

	[Fact]
	public void PauseStopsTimeAndResumesWithTheChosenControls()
	{
		Start("ingame");
		// Pausing sets timeScale to 0. The CtrlType pref set meanwhile picks which control set
		// shows on resume. During boarding, ShowPause does nothing.
		Assert.Contains("tween Pause shown", Run("call GameRule ShowPause", "show Pause"));
		Assert.Equal(0, Time.timeScale);
		PlayerPrefs.SetInt("CtrlType", 1);
		string o = Run("call GameRule HidePause", "wait 1.1", "show Pause", "show Ctrl0", "show Ctrl1");
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("Pause | inactive", o);
		Assert.Contains("Ctrl0 | inactive", o);
		Assert.Contains("Ctrl1 | active", o);
		Assert.Contains("Pause | inactive", Run("call Mission" + Enter, "call GameRule ShowPause", "show Pause"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void CameraCyclesWrapsAndShowsDriverViewAtCamera4()
	{
		Start("ingame");
		// Three presses reach Camera4, and the driver view appears only after the wait. A fourth
		// wraps to index 0 and hides it. During boarding, a press is ignored.
		string o = Run("call GameRule CameraNextChange", "call GameRule CameraNextChange", "show DriverView", "call GameRule CameraNextChange", "wait 0.5", "show DriverView");
		Assert.Equal("Camera4", Rule.followCamera.nowView);
		Assert.Matches("DriverView hidden[\\s\\S]*DriverView shown", o);
		Assert.Contains("DriverView hidden", Run("call GameRule CameraNextChange", "wait 0.5", "show DriverView"));
		Assert.Equal(0, Rule.nowCameraIndex);
		Run("call Mission" + Enter, "call GameRule CameraNextChange");
		Assert.Equal(0, Rule.nowCameraIndex);
	}

	[Fact]
	public void NavigationLoadsMenuGarageTheSameOrTheNextLevel()
	{
		// Each case lists the method, the saved level before, the scene reached after Loading, and
		// the saved level after. OnNextLevel raises the level only from 1, and goes on to the
		// garage. From 2 it leads to SceneSelect and from 6 or 7 to the Cover, with the level
		// unchanged. Each button also brings timeScale back from 0 to 1.
		foreach (string c in new[] { "OnMenu 1 Cover 1", "OnLevelSelect 1 Garage 1", "OnReset 1 ingame 1", "OnNextLevel 1 Garage 2", "OnNextLevel 2 SceneSelect 2", "OnNextLevel 6 Cover 6", "OnNextLevel 7 Cover 7" })
		{
			string[] w = c.Split(' ');
			Start("ingame");
			Main.Sington().GetUserData().nowlevel = int.Parse(w[1]);
			Time.timeScale = 0;
			Assert.Matches("scene Loading\n[\\s\\S]*" + w[2], Run("call GameRule " + w[0], "wait 1.1"));
			Assert.Equal(int.Parse(w[3]), Main.Sington().GetUserData().nowlevel);
			Assert.Equal(1, Time.timeScale);
		}
	}

	[Fact]
	public void TheRoadStandsAtItsSavedPlaces()
	{
		Start("ingame");
		string o = Run("list");
		Assert.Contains("Straight(Clone)/BusStop/Mission", o);
		Assert.DoesNotContain("Turn(Clone)/", o);
		Assert.Equal(new Vector3(0, 0, 260), Get("Turn(Clone)").position);
		Assert.Equal(new Vector3(0, 270, 0), Get("EndMap(Clone)").eulerAngles);
		Vector3 end = Get("FinalPointLoad").position;
		// The finish may stand at either of two places, z 255 or 265.
		Assert.True(end == new Vector3(130, 0, 255) || end == new Vector3(130, 0, 265));
	}

	[Fact]
	public void StarsCountOnlyOverTheEdgesAndPayOnlyNewOnes()
	{
		// Finishes with the given time left, with no passenger, and returns the coins, which
		// persist across starts. With 60 left one star is earned for 50. With 30 nothing new is
		// earned. With 60.01 a second star comes, and only that one is paid. With 100 there are
		// still two stars, so nothing more is paid.
		Func<float, int> win = time =>
		{
			Start("ingame");
			Rule.time = time;
			Run("call FinalPointLoad" + Enter, "wait 2.1");
			return Main.Sington().GetUserData().money;
		};
		Assert.Equal(new[] { 1050, 1050, 1100, 1100 }, new[] { win(60), win(30), win(60.01f), win(100) });
		Assert.Equal(2, Main.Sington().GetNowLevelData(1).nowStars);
	}
}
