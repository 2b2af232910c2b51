using UnityEngine;

/// <summary>
/// The game's time scale, kept in the engine's Time.timeScale.
/// </summary>
public static class TimeManager
{
	public static float scale
	{
		get { return Time.timeScale; }
		set { Time.timeScale = value; }
	}
}
