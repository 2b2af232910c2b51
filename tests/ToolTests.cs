using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Scenes;

public class ToolTests : Play
{
	RoadMapCreator road;

	void Level()
	{
		Start("Shop");
		EngineHost.RegisterScene("T", () =>
		{
			var lv = Obj("Level", null);
			typeof(Scenes).GetMethod("LevelTools", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new[] { lv });
			Obj("FinalPointLoad", lv);
			road = Add<RoadMapCreator>("Road", lv);
			road.easyCount = 2; road.mediumCount = road.hardCount = 1;
			var pieces = Obj("Pieces", lv);
			pieces.SetActive(false);
			GameObject Piece(string n, int d)
			{
				Map m = Add<Map>(n, pieces);
				m.easy = d == 1; m.medium = m.isTurn = d == 2; m.hard = d == 3;
				if (d > 0) m.busStop = Obj("BusStop", m.gameObject);
				return m.gameObject;
			}
			road.maps = new[] { Piece("Easy", 1), Piece("Medium", 2), Piece("Hard", 3) };
			road.startMap = Piece("Start", 0); road.endMap = Piece("End", 0);
			road.endParklist.Add(new ParkinfoItem());
			Obj("Left", lv, typeof(SpriteRenderer), typeof(BackLight));
			Obj("Right", lv, typeof(SpriteRenderer), typeof(BackLight)).GetComponent<BackLight>().isRight = true;
			Add<SetCarPositionNode>("Node", lv).meshs = new[] { Add<MeshRenderer>("Mesh", lv) };
		});
		EngineHost.LoadScene("T");
		Random.InitState(8);
	}

	static Vector3 Exit(Map m) => new Vector3(m.outMapVec.x, 0, m.outMapVec.y);
	static int Count(string s, string p) => Regex.Matches(s, p).Count;

	[Fact]
	public void CreatMap()
	{
		Level();
		var list = Run("call Road CrearWorld", "call Road CrearWorld", "list");
		Assert.Equal(new[] { "Easy", "Easy", "Hard", "Medium" }, road.mapsName.OrderBy(n => n));
		Assert.True(Count(list, "Road/[^/\n]+\n") == 6 && road.BestTime == 52);
		Assert.Equal(-Exit(road.loadmap[4]), road.loadmap[5].transform.forward);
		list = Run("call Road CreatLevel", "list");
		Assert.True(Count(list, "\nEasy\\(Clone\\)\n") == 2 && !list.Contains("(Clone)/BusStop"));
		Run("call Road SaveEndPosition");
		Assert.Equal(2, road.endParklist.Count);
		Run("call Road clearRandomEndPositionList");
		Assert.Empty(road.endParklist);
	}

	[Fact]
	public void QuotasStepsAndTurns()
	{
		Level();
		road.hardCount = 0;
		road.maps[0].GetComponent<Map>().easy = false;
		Run("call Road CrearWorld");
		var names = string.Join(" ", road.mapsName);
		Assert.True(Count(names, "Medium") == 1 && Count(names, "Hard") == 0);
		Assert.InRange(Count(names, "Easy"), 250, 450);
		var l = road.loadmap;
		for (int i = 1; i < l.Count; i++) Assert.Equal(l[i - 1].transform.position + (i > 1 ? Exit(l[i - 1]) : Vector3.forward) * 130, l[i].transform.position);
		Map turn = l.First(m => m.isTurn);
		foreach (var v in new[] { new Vector2(0, 1), new Vector2(1, 0), new Vector2(0, -1), new Vector2(-1, 0) })
		{
			l[1].ChooseRotateRandom(v);
			Assert.Equal(v, l[1].outMapVec);
			Assert.Equal(new[] { -1, 1 }, Enumerable.Range(0, 20)
				.Select(i => { turn.ChooseRotateRandom(v); return (int)(v.x * turn.outMapVec.y - v.y * turn.outMapVec.x); }).Distinct().OrderBy(s => s));
			Assert.Equal(new Vector3(v.x, 0, v.y), turn.transform.forward);
		}
	}

	[Fact]
	public void CreatLevel()
	{
		Level();
		var list = Run("call LevelCreator CreartLevel", "list");
		Assert.True(Count(list, "/Mission") == 4 && Count(list, "/Final\\d") == 1);
		var s = GameObject.Find("StartPoint").transform.position;
		Assert.Equal(new Vector3(s.x, 2.5f, 40), s);
		Assert.DoesNotContain("Mission" + s.x / 10 + "\n", list);
	}

	[Fact]
	public void AICarDrives()
	{
		Level();
		var car = GameObject.Find("AICar").transform;
		Run("wait 0.1");
		for (int i = 0; i < 100; i++)
		{
			Vector3 p = car.position, f = car.forward;
			Run("wait 0.1");
			Assert.InRange(Vector3.Angle(f, car.forward), 0, i < 90 ? 10.01f : 0);
			Assert.InRange(Vector3.Distance(p, car.position), 0.97f, 1.001f);
		}
	}

	[Fact]
	public void ColoursLoop()
	{
		Level();
		var o = Run(("wait 0.3|show AlarmLamp|show ColorDoor|wait 0.2|show LightChange|wait 0.1|show AlarmLamp|show ColorDoor|wait 0.3|show ColorDoor|"
			+ "wait 0.1|show LightChange|wait 0.2|show ColorDoor|wait 0.3|show LightChange|wait 0.5|show LightChange").Split('|'));
		Colours("2002 1001 2002 2222 0101 1101 0202 1001 0022 0202", o);
	}

	// Colours shown, a digit a channel: 0 none, 1 half, 2 full.
	static void Colours(string expected, string o) => Assert.Equal(expected.Replace(" ", ""),
		string.Concat(Regex.Matches(o, @"\d\.\d{3}").Select(m => Mathf.RoundToInt(2 * float.Parse(m.Value, CultureInfo.InvariantCulture)))));

	[Fact]
	public void BackLightAndLampCull()
	{
		Level();
		var o = Run(("axis Vertical 1|axis Horizontal 1|wait 1|show Right|show Left|axis Horizontal -1|wait 1|show Left|show Right|axis Vertical 0|wait 1|show Left"
			+ "|show LampCull|call LampCull OnBecameVisible|show LampCull|call LampCull OnBecameInvisible|show LampCull").Split('|'));
		Colours("2222 2220 2222 2220 2220", o);
		Assert.Matches("off(.|\n)*on(.|\n)*off", o);
	}

	public class Rider : MonoBehaviour { public string seen = ""; void RideCar() => seen += "R"; void UnRideCar() => seen += "U"; }

	[Fact]
	public void GoUpTrigerRides()
	{
		Level();
		var r = GameObject.Find("Vehicle").AddComponent<Rider>();
		foreach (string n in new[] { "RideCar", "UnRideCar" }) NotificationCenter.DefaultCenter.AddObserver(r, n);
		var car = r.GetComponent<VehicleController>();
		var t = GameObject.Find("GoUpTriger").GetComponent<GoUpTriger>();
		Run("key V", "wait 0.9");
		Assert.False(car.isCanUse);
		Run("wait 0.2", "call GoUpTriger OnTriggerEnter");
		Assert.True(car.isCanUse && t.havePeople);
		Run("key C", "wait 1.1", "call GoUpTriger OnTriggerExit");
		Assert.False(car.isCanUse || t.havePeople);
		Assert.Equal("RU", r.seen);
	}

	[Fact]
	public void SetCarPositionNodeHidesItsMarker()
	{
		Level();
		Run("wait 0.1");
		Assert.True(!GameObject.Find("Mesh").GetComponent<Renderer>().enabled && GameObject.Find("Node"));
	}
}
