using UnityEngine;

/// <summary>
/// Marks a guide point on the mini map.
/// </summary>
public class MiniMapPoint : MonoBehaviour
{
}
