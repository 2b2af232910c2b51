/*
 * Tests the road and level generators and several in-game behaviours in the ingame scene. Level()
 * starts that scene and reseeds Random, so each generated layout comes out the same on every run.
 * Tests call generator or component methods through Run, then check the hierarchy listing and the
 * fields of RoadMapCreator, Map and other components. Loop restarts the level once for each colour
 * check.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ToolTests : Play
{
	RoadMapCreator road;

	void Level()
	{
		Start("ingame");
		// The seed is set after Start, so it fixes every random choice made in later Run calls.
		Random.InitState(8);
		road = Get<RoadMapCreator>("RoadMapCreator");
	}

	static T Get<T>(string name) => GameHost.Find(name, true).GetComponent<T>();
	static int Count(string s, string p) => Regex.Matches(s, p).Count;
	/// <summary>
	/// Turns the 2D outMapVec (x, y) into a world direction on the XZ plane.
	/// </summary>
	static Vector3 Exit(Map m) => new Vector3(m.outMapVec.x, 0, m.outMapVec.y);

	[Fact]
	public void CreatMap()
	{
		Level();
		var list = Run("call RoadMapCreator CreatWorld", "call RoadMapCreator CreatWorld", "list");
		// Two CreatWorld calls still leave one child per map name plus two, so the second call
		// replaces the pieces rather than adding more.
		Assert.Equal(road.mapsName.Count + 2, Count(list, "RoadMapCreator/[^/\n]+\n"));
		Assert.Equal(13 * road.mapsName.Count, road.BestTime);
		list = Run("call RoadMapCreator CreatLevel", "call Straight(Clone) DestoryBusStop", "list");
		Assert.Equal(road.mapsName.Count(n => n == "Plain"), Count(list, "(?m)^Plain\\(Clone\\)$"));
		Assert.DoesNotContain("(Clone)/BusStop", list);
		var plain = road.loadmap.Where(m => m.name == "Plain").ToList();
		// The k-th Plain clone must match the k-th Plain in loadmap in both position and rotation.
		for (int k = 0; k < plain.Count; k++)
		{
			var t = GameHost.Find("Plain(Clone)#" + (k + 1), true).transform;
			Assert.True(t.position == plain[k].transform.position && t.rotation == plain[k].transform.rotation);
		}
		Run("call RoadMapCreator SaveEndPosition");
		// SaveEndPosition stores FinalPointLoad's local position at index 2 of endParklist.
		Assert.Equal(GameHost.Find("FinalPointLoad", true).transform.localPosition, road.endParklist[2].endPosition);
		Run("call RoadMapCreator clearRandomEndPositionList");
		Assert.Empty(road.endParklist);
	}

	[Fact]
	public void QuotasStepsAndTurns()
	{
		Level();
		Run("call RoadMapCreator CreatWorld");
		var n = road.mapsName;
		Assert.Equal(new[] { 1, 1, 1 }, new[] { "Straight", "Turn", "Hill" }.Select(m => n.Count(x => x == m)));
		Assert.NotEqual("Plain", n[n.Count - 1]);
		var l = road.loadmap;
		for (int i = 1; i < l.Count; i++)
		{
			// Each piece sits 130 units along the previous piece's exit, with the first one placed
			// along forward. For example, an exit of (1,0) puts the next piece at +130 on x. Every
			// piece faces its entry direction except the last, which faces back.
			var entry = i > 1 ? Exit(l[i - 1]) : Vector3.forward;
			Assert.Equal(l[i - 1].transform.position + entry * 130, l[i].transform.position);
			Assert.Equal(i < l.Count - 1 ? entry : -entry, l[i].transform.forward);
		}
		Map straight = Get<Map>("Straight"), turn = Get<Map>("Turn");
		foreach (var v in new[] { new Vector2(0, 1), new Vector2(1, 0), new Vector2(0, -1), new Vector2(-1, 0) })
		{
			straight.ChooseRotateRandom(v);
			Assert.Equal(v, straight.outMapVec);
			// For v=(0,1) this gives left=(-1,0). Over 20 tries the Turn piece must exit both left
			// and right, and never straight ahead.
			var left = new Vector2(-v.y, v.x);
			Assert.Equal(new[] { -1, 1 }, Enumerable.Range(0, 20).Select(_ =>
			{
				turn.ChooseRotateRandom(v);
				return turn.outMapVec == left ? 1 : turn.outMapVec == -left ? -1 : 0;
			}).Distinct().OrderBy(s => s));
			Assert.Equal(new Vector3(v.x, 0, v.y), turn.transform.forward);
		}
	}

	[Fact]
	public void CreatLevel()
	{
		Level();
		var list = Run("call LevelCreator CreatLevel", "list");
		Assert.True(Count(list, "/Mission\\d\n") == 4 && Count(list, "/Final\\d\n") == 1);
		var s = Get<Transform>("StartPoint").position;
		// The start point lies at x=10k. For example, x=30 gives k=3, and Mission3 must then be
		// absent.
		int k = (int)s.x / 10;
		Assert.Equal(new Vector3(10 * k, 2.5f, 40), s);
		Assert.DoesNotContain("Mission" + k + "\n", list);
		Assert.True(k > 0);
	}

	[Fact]
	public void AICarDrives()
	{
		Level();
		var ai = Get<AICar>("AICar");
		var car = ai.transform;
		Run("wait 0.1");
		// Each 0.1 s step must move the car about one unit, and it may turn by up to 10 degrees
		// only while point is set.
		for (int i = 0; i < 100; i++)
		{
			Vector3 p = car.position, f = car.forward;
			bool steering = ai.point;
			Run("wait 0.1");
			Assert.InRange(Vector3.Angle(f, car.forward), 0, steering ? 10.01f : 0);
			Assert.InRange(Vector3.Distance(p, car.position), 0.97f, 1.001f);
		}
		Assert.Null(ai.point);
	}

	[Fact]
	public void ColoursLoop()
	{
		Color r = Color.red, g = Color.green, b = Color.blue;
		Loop("AlarmLamp", "0.3", o => o.GetComponent<LensFlare>().color, r, Color.white, r);
		Loop("ColorDoor", "0.3", o => o.GetComponent<Renderer>().material.color, r * .5f, g * .5f, Color.yellow * .5f, r * .5f);
		Loop("LightChange", "0.5", o => o.GetComponent<Light>().color, r, g, b, g, r, Color.white);
	}

	void Loop(string name, string step, System.Func<GameObject, Color> color, params Color[] expected)
	{
		Level();
		foreach (Color c in expected)
		{
			Run("wait " + step);
			// Colours are compared by ToString, so differences finer than its printed precision
			// pass.
			Assert.Equal(c.ToString(), color(GameHost.Find(name, true)).ToString());
		}
	}

	[Fact]
	public void BackLightAndLampCull()
	{
		Level();
		// Rounding the alpha gives 0 or 1. Accelerating while steering lights the lamp on the
		// steering side, and releasing Vertical turns both lamps off.
		int Lit(string side) => Mathf.RoundToInt(Get<SpriteRenderer>("BackLight" + side).color.a);
		Run("wait 1");
		Assert.Equal((0, 0), (Lit("Left"), Lit("Right")));
		Run("axis Vertical 1", "axis Horizontal 1", "wait 1");
		Assert.Equal((0, 1), (Lit("Left"), Lit("Right")));
		Run("axis Horizontal -1", "wait 1");
		Assert.Equal((1, 0), (Lit("Left"), Lit("Right")));
		Run("axis Vertical 0", "wait 1");
		Assert.Equal((0, 0), (Lit("Left"), Lit("Right")));
		var p = Get<Projector>("LampCull");
		Assert.False(p.enabled);
		Run("call LampCull OnBecameVisible");
		Assert.True(p.enabled);
		Run("call LampCull OnBecameInvisible");
		Assert.False(p.enabled);
	}

	/// <summary>
	/// Records the RideCar and UnRideCar notifications in the order they arrive.
	/// </summary>
	public class Rider : MonoBehaviour { public string seen = ""; void RideCar() => seen += "R"; void UnRideCar() => seen += "U"; }

	[Fact]
	public void GoUpTrigerRides()
	{
		Level();
		var r = GameHost.Find("Vehicle", true).AddComponent<Rider>();
		foreach (string n in new[] { "RideCar", "UnRideCar" }) NotificationCenter.DefaultCenter.AddObserver(r, n);
		var car = r.GetComponent<VehicleController>();
		var t = Get<GoUpTriger>("GoUpTriger");
		// Key V makes the car usable only after about a second: still false at 0.9 s, true by 1.1
		// s. Key C then leaves the car, so seen ends as "RU".
		Run("call GoUpTriger OnTriggerEnter @car1(Clone)", "key V", "wait 0.9");
		Assert.False(car.isCanUse);
		Run("wait 0.2");
		Assert.True(car.isCanUse && t.havePeople);
		Run("key C", "wait 1.1", "call GoUpTriger OnTriggerExit @car1(Clone)");
		Assert.False(car.isCanUse || t.havePeople);
		Assert.Equal("RU", r.seen);
	}

	[Fact]
	public void SetCarPositionNodeHidesItsMarker()
	{
		Level();
		// After a tick, StartNode is active and its marker's texture is disabled.
		var o = Run("wait 0.1", "show StartNode", "show Marker");
		Assert.Contains("StartNode | active", o);
		Assert.Contains("texture disabled", o);
	}
}
