using UnityEngine;

/// <summary>
/// A passenger: walks through the given points one after another, then leaves (deactivates).
/// </summary>
public class DancePeople : MonoBehaviour
{
	public float speed = 5f;
	Transform[] points;
	int index;

	public void WalkToTarget(Transform[] points)
	{
		this.points = points;
		index = 0;
	}

	void Update()
	{
		if (points == null)
		{
			return;
		}
		if (index >= points.Length)
		{
			points = null;
			gameObject.SetActive(false);
			return;
		}
		Vector3 aim = points[index].position;
		transform.position = Vector3.MoveTowards(transform.position, aim, speed * Time.deltaTime);
		if (transform.position == aim)
		{
			index++;
		}
	}
}
