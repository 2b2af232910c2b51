using UnityEngine;

/// <summary>
/// A trigger of the level: when the bus enters it, posts its notification; at a stop it also sends
/// ParkOK with the stop's object to its own object's mission.
/// </summary>
public class NotificationTrigger : MonoBehaviour
{
	public string notification;
	public GameObject stop;

	void OnTriggerEnter(Collider coll)
	{
		if (!coll.GetComponent<RCCCarControllerV2>())
		{
			return;
		}
		NotificationCenter.DefaultCenter.PostNotification(this, notification);
		if (stop != null)
		{
			SendMessage("ParkOK", stop);
		}
	}
}
