using UnityEngine;

/// <summary>
/// A fade of the given seconds after a delay; when it ends the message is sent to the target.
/// </summary>
public class FadeEffect : MonoBehaviour
{
	GameObject target;
	string message;
	float waitTime;

	public static void DoFade(float seconds, GameObject target, string message, float delay)
	{
		FadeEffect fade = new GameObject("FadeEffect").AddComponent<FadeEffect>();
		fade.target = target;
		fade.message = message;
		fade.waitTime = delay + seconds;
	}

	void Update()
	{
		waitTime -= Time.unscaledDeltaTime;
		if (waitTime <= 0)
		{
			Destroy(gameObject);
			if (target != null)
			{
				target.SendMessage(message);
			}
		}
	}
}
