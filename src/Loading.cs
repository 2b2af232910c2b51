using UnityEngine;

/// <summary>
/// Loads a loading scene first; its Loading component then loads the scene asked for.
/// </summary>
public class Loading : MonoBehaviour
{
	static string nextScene;
	public float waitTime = 1f;

	public static void LoadScene(string scene, string loadingScene)
	{
		nextScene = scene;
		Application.LoadLevel(loadingScene);
	}

	void Update()
	{
		// Unscaled, so the loading screen never waits on the game's time scale.
		waitTime -= Time.unscaledDeltaTime;
		if (waitTime <= 0 && !string.IsNullOrEmpty(nextScene))
		{
			string scene = nextScene;
			nextScene = null;
			Application.LoadLevel(scene);
		}
	}
}
