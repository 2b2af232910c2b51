using UnityEngine;

/// <summary>
/// Shakes the object sideways for half a second, then puts it back exactly.
/// </summary>
public class UnlockAnimate : MonoBehaviour
{
	const float duration = 0.5f;
	float time = -1;
	Vector3 basePosition;

	public void shake()
	{
		if (time < 0)
		{
			basePosition = transform.localPosition;
		}
		time = 0;
	}

	void Update()
	{
		if (time < 0)
		{
			return;
		}
		time += Time.unscaledDeltaTime;
		if (time >= duration)
		{
			time = -1;
			transform.localPosition = basePosition;
			return;
		}
		float offset = Mathf.Sin(time * 50) * 10 * (1 - time / duration);
		transform.localPosition = basePosition + new Vector3(offset, 0, 0);
	}
}
