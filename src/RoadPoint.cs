using UnityEngine;

/// <summary>
/// A point of an AI car's road; next is the one after it.
/// </summary>
public class RoadPoint : MonoBehaviour
{
	public RoadPoint next;
}
