using UnityEngine;

/// <summary>
/// A road piece: its difficulty, its bus stop, and the way out once turned to its way in.
/// </summary>
public class Map : MonoBehaviour
{
	public bool easy;
	public bool medium;
	public bool hard;
	public Vector2 outMapVec;
	public bool isTurn;
	public GameObject busStop;

	public void ChooseRotateRandom(Vector2 inVec)
	{
		float yaw = 0;
		if (inVec.x == 1) yaw = 90;
		if (inVec.y == -1) yaw = 180;
		if (inVec.x == -1) yaw = 270;
		transform.eulerAngles = new Vector3(0, yaw, 0);
		outMapVec = inVec;
		if (isTurn)
		{
			// Left or right at random: the way in turned a quarter one way or the other.
			outMapVec = Random.Range(0, 2) == 0 ? new Vector2(-inVec.y, inVec.x) : new Vector2(inVec.y, -inVec.x);
		}
	}

	public void DestoryBusStop()
	{
		if (busStop != null)
		{
			Destroy(busStop);
		}
	}
}
