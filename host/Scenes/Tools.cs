/*
 * Builds a "Tools" child inside a level object with the pieces the level tools and scenery scripts
 * reach: a LevelCreator with six mission markers, three final markers and a start point, an AI car
 * on a chain of three road points, lamp objects tied to their own flare or projector, and a
 * trigger paired with a vehicle.
 */
using UnityEngine;

/// <summary>
/// What a level prefab holds for the level designer's tools and its scenery: a LevelCreator, an AI car on its
/// road points, the colour lamps, a culled lamp and a ride trigger.
/// </summary>
public static partial class Scenes
{
	static partial void LevelTools(GameObject level)
	{
		GameObject tools = Obj("Tools", level);
		// Sets the local position to (x, 0, z) and returns the same object, so a call can go
		// straight into a list; Mission3 lands at (30, 0, 40).
		GameObject At(GameObject go, float x, float z) { go.transform.localPosition = new Vector3(x, 0, z); return go; }

		LevelCreator creator = Add<LevelCreator>("LevelCreator", tools);
		for (int i = 1; i <= 6; i++) creator.missionlist.Add(At(Obj("Mission" + i, creator.gameObject), 10 * i, 40));
		for (int i = 1; i <= 3; i++) creator.finallist.Add(At(Obj("Final" + i, creator.gameObject), 10 * i, 80));
		creator.startpoint = Obj("StartPoint", creator.gameObject).transform;

		AICar ai = At(Obj("AICar", tools, typeof(Rigidbody), typeof(AICar)), -50, 0).GetComponent<AICar>();
		float[] road = { -50, 20, -30, 20, -30, 40 };
		// Building from last to first lets each new point take the previous head as next, so
		// ai.point ends on RoadPoint1 (-50, 20), then RoadPoint2 (-30, 20), then RoadPoint3 (-30,
		// 40), whose next is whatever ai.point held before the loop.
		for (int i = 2; i >= 0; i--)
		{
			RoadPoint p = At(Obj("RoadPoint" + (i + 1), tools), road[2 * i], road[2 * i + 1]).AddComponent<RoadPoint>();
			p.next = ai.point;
			ai.point = p;
		}

		GameObject lamp = Obj("AlarmLamp", tools, typeof(LensFlare), typeof(AlarmLamp));
		lamp.GetComponent<AlarmLamp>().light = lamp.GetComponent<LensFlare>();
		Obj("ColorDoor", tools, typeof(MeshRenderer), typeof(ColorDoor)).GetComponent<Renderer>().material = new Material();
		Obj("LightChange", tools, typeof(Light), typeof(LightChange));
		GameObject cull = Obj("LampCull", tools, typeof(MeshRenderer), typeof(Projector), typeof(LampCull));
		cull.GetComponent<LampCull>().light = cull.GetComponent<Projector>();

		GoUpTriger ride = Obj("GoUpTriger", tools, typeof(Collider), typeof(GoUpTriger)).GetComponent<GoUpTriger>();
		ride.GetComponent<Collider>().isTrigger = true;
		ride.car = Obj("Vehicle", tools, typeof(VehicleController));
	}
}
