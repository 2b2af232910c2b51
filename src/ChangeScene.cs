using UnityEngine;

/// <summary>
/// Loads a scene after a number of seconds.
/// </summary>
public class ChangeScene : MonoBehaviour
{
	string scene;
	float waitTime;

	public static void StartChange(string scene, float seconds)
	{
		ChangeScene change = new GameObject("ChangeScene").AddComponent<ChangeScene>();
		change.scene = scene;
		change.waitTime = seconds;
	}

	void Update()
	{
		waitTime -= Time.unscaledDeltaTime;
		if (waitTime <= 0)
		{
			Destroy(gameObject);
			Application.LoadLevel(scene);
		}
	}
}
