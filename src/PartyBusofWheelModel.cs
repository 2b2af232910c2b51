/*
 * Applies a car record's saved look and stats to this model. It looks the record up by CarName and
 * loads the paint texture from "CarTex/" onto the body material. It replaces each entry of
 * currentWheel with an instance of the "Wheel/" prefab for the chosen wheel. It then sets steering
 * and top speed on RCCCarControllerV2. This runs in Awake and again whenever a notification named
 * "FreashPartyBusSurface" is posted.
 */
using UnityEngine;

public class PartyBusofWheelModel : MonoBehaviour
{
	public Material body;
	public Material wheel;
	public Transform[] currentWheel;
	public GameObject[] borads;
	public GameObject[] boradHolders;
	public Transform lan;
	public GameObject nowConnetBody;
	public MeshFilter[] wheelFilters;
	public Mesh[] targetWheels;

	public RCCCarControllerV2 targetCar;
	private float tempbrakeTorque;
	public string CarName = "car1";
	public WheelCollider[] wheelcollider = new WheelCollider[4];

	private void Awake()
	{

		FreashPartyBusSurface();
		// The observer is registered under this method's own name, so posting that notification
		// repaints the model.
		NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface");
	}

	public void ChangeBrake(bool bol)
	{
		for (var index = 0; index < this.wheelcollider.Length; index++)
		{
			if (bol)
			{
				
			}	
		}
	}

	public void FreashPartyBusSurface()
	{
		GameDataEditor.GDECarData targetData;
		Main.Sington().GetGameData().TryGetCustom(CarName, out targetData);
		// If no record exists for CarName, the model keeps its current look and stats.
		if (targetData != null)
		{
			var targetTex2D = (Texture)Resources.Load("CarTex/" + targetData.nowpaint.resouce);
			print("CarTex/" + targetData.nowpaint.resouce);
			body.SetTexture("_MainTex", targetTex2D);

			string targetWheelName = targetData.nowwheel.resouce;
			for (int i = 0; i < this.currentWheel.Length; i++)
			{
				var nowWheelPo = currentWheel[i];

				// The new wheel takes the old one's position, rotation, parent and local scale.
				var tempWheel = (GameObject)Instantiate(Resources.Load<GameObject>("Wheel/" + targetWheelName),
					nowWheelPo.position, nowWheelPo.rotation);

				tempWheel.transform.SetParent(nowWheelPo.parent);
				tempWheel.transform.localScale = nowWheelPo.localScale;
				tempWheel.transform.position = nowWheelPo.position;
				var targetFC = GetComponent<RCCCarControllerV2>();
				if (targetFC)
				{
					// The index order is fixed: 0 front right, 1 front left, 2 rear right, 3 rear
					// left. Wheels past index 3 are placed but not linked to the controller.
					switch (i)
					{
						case 0:
							GetComponent<RCCCarControllerV2>().FrontRightWheelTransform = tempWheel.transform;
							break;
						case 1:
							GetComponent<RCCCarControllerV2>().FrontLeftWheelTransform = tempWheel.transform;
							break;
						case 2:
							GetComponent<RCCCarControllerV2>().RearRightWheelTransform = tempWheel.transform;
							break;
						case 3:
							GetComponent<RCCCarControllerV2>().RearLeftWheelTransform = tempWheel.transform;
							break;
					}	
				}
				
				// currentWheel now points at the new instance, so a later refresh replaces these
				// wheels in turn. The old object is then destroyed.
				this.currentWheel[i] = tempWheel.transform;
				Destroy(nowWheelPo.gameObject);
			}

			this.targetCar = GetComponent<RCCCarControllerV2>();
			if (GetComponent<RCCCarControllerV2>() != null){
				// Stats grow linearly with level. For example, a handl of 30, a handlAdd of 2 and
				// level 3 give a steer angle of 36.
				GetComponent<RCCCarControllerV2>().steerAngle = targetData.handl + targetData.nowLevel * targetData.handlAdd;
				GetComponent<RCCCarControllerV2>().maxspeed = targetData.speed + targetData.nowLevel * targetData.speedAdd;
				this.targetCar.EngineCurveInit();
			}
			
		}
	}

	/// <summary>
	/// Returns the first mesh whose name equals key, or null when none matches.
	/// </summary>
	public Mesh GetWheelMeshByKey(string key)
	{
		for (int i = 0; i < targetWheels.Length; i++)
		{
			if (targetWheels[i].name == key)
			{
				return targetWheels[i];
			}
		}
		return null;
	}
}
