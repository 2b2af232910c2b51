using UnityEngine;

/// <summary>
/// Follows the target from one of its views: the child of the target with the view's name.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public string nowView;
	public float damping = 5f;
	string pendingView;
	Transform view;
	Transform viewOf;

	public void ChangeCameraByName(string name)
	{
		pendingView = null;
		nowView = name;
		view = null;
	}

	/// <summary>
	/// Fades for fadeTime after delay, and cuts to the view when the screen is dark.
	/// </summary>
	public void ChangeCameraByNameWithFade(string name, float fadeTime, float delay)
	{
		pendingView = name;
		FadeEffect.DoFade(fadeTime, gameObject, "CutToPendingView", delay);
	}

	void CutToPendingView()
	{
		if (pendingView != null)
		{
			ChangeCameraByName(pendingView);
		}
	}

	static Transform FindDeep(Transform parent, string name)
	{
		for (int i = 0; i < parent.childCount; i++)
		{
			Transform child = parent.GetChild(i);
			if (child.name == name)
			{
				return child;
			}
			Transform found = FindDeep(child, name);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	void LateUpdate()
	{
		if (target == null)
		{
			return;
		}
		if (view == null || viewOf != target)
		{
			viewOf = target;
			view = FindDeep(target, nowView);
			if (view == null)
			{
				view = target;
			}
		}
		float t = Mathf.Clamp01(Time.deltaTime * damping);
		transform.position = Vector3.Lerp(transform.position, view.position, t);
		transform.rotation = Quaternion.Lerp(transform.rotation, view.rotation, t);
	}
}
