using UnityEngine;

/// <summary>
/// Whether the player can drive the vehicle.
/// </summary>
public class VehicleController : MonoBehaviour
{
	public bool isCanUse;
}
