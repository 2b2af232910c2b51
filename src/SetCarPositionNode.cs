using UnityEngine;

/// <summary>
/// Marker whose own meshes are hidden in play; its transform is the pose given to the player's car.
/// </summary>
public class SetCarPositionNode : MonoBehaviour {

	public MeshRenderer[] meshs;

	// Use this for initialization
	void Start () {
		// Hide only the renderers, so the marker stays active.
		for(int i=0;i<meshs.Length;i++)
		{
			meshs[i].enabled=false;
		}
	}

	/// <summary>
	/// activate the user's car and place it at this node's position and rotation
	/// </summary>
	private void SetCarPosition()
    {
		Transform car = UnityEngine.Object.FindObjectOfType<CarParkGameRule>().userCar.transform;
		car.gameObject.SetActive(true);
		car.position = this.transform.position;
		car.eulerAngles = this.transform.eulerAngles;
	}
}
