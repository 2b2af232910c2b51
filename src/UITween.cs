/*
 * Scales UI elements between zero and one over 0.3 seconds of unscaled time, so tweens still run
 * when the time scale is 0. The static methods find every UITween in the scene with the given
 * tweenName, then start, cut or query them. Play records the start scale, and Update lerps toward
 * the target each frame.
 */
using UnityEngine;

/// <summary>
/// Gives a UI element a tween name; ShowTween and HideTween scale it in and out in unscaled time.
/// </summary>
public class UITween : MonoBehaviour
{
	public string tweenName;
	public bool shown;

	const float duration = 0.3f;
	bool tweening;
	float progress;
	Vector3 from;
	Vector3 to;

	void Awake()
	{
		shown = transform.localScale != Vector3.zero;
	}

	void Update()
	{
		if (!tweening)
		{
			return;
		}
		// With a 0.1 s frame, progress gains a third; capping it at 1 makes the last frame land
		// exactly on the target scale.
		progress += Time.unscaledDeltaTime / duration;
		if (progress >= 1)
		{
			progress = 1;
			tweening = false;
		}
		transform.localScale = Vector3.Lerp(from, to, progress);
	}

	void Play(Vector3 target, bool show)
	{
		shown = show;
		from = transform.localScale;
		to = target;
		progress = 0;
		tweening = true;
	}

	public static void ShowTween(string name)
	{
		foreach (UITween tween in FindObjectsOfType<UITween>())
		{
			if (tween.tweenName == name)
			{
				tween.Play(Vector3.one, true);
			}
		}
	}

	public static void HideTween(string name)
	{
		foreach (UITween tween in FindObjectsOfType<UITween>())
		{
			if (tween.tweenName == name)
			{
				tween.Play(Vector3.zero, false);
			}
		}
	}

	public static void SetTweenHide(string name)
	{
		foreach (UITween tween in FindObjectsOfType<UITween>())
		{
			if (tween.tweenName == name)
			{
				tween.tweening = false;
				tween.shown = false;
				tween.transform.localScale = Vector3.zero;
			}
		}
	}

	public static bool GetIsTweening(string name)
	{
		foreach (UITween tween in FindObjectsOfType<UITween>())
		{
			if (tween.tweenName == name && tween.tweening)
			{
				return true;
			}
		}
		return false;
	}
}
