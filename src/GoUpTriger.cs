using UnityEngine;
using System.Collections;
using eeGames.Widget;
using GameDataEditor;
using DarkTonic.MasterAudio;

/// <summary>
/// While someone is in the trigger, keys V and C fade to riding or leaving the car; the fade calls
/// DoRide or DoUnRide by name.
/// </summary>
public class GoUpTriger : MonoBehaviour
{
	public GameObject car;
	public bool havePeople=false;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!havePeople)
			return;
		if(Input.GetKeyDown(KeyCode.V))
		{
			FadeEffect.DoFade(1,gameObject,"DoRide",0);
			MasterAudio.PlaySound("Ride");
		}
		if(Input.GetKeyDown(KeyCode.C))
		{
			FadeEffect.DoFade(1,gameObject,"DoUnRide",0);
			MasterAudio.PlaySound("Ride");
		}
	}
	
	void DoUnRide()
	{
		Hashtable table=new Hashtable();
		table.Add("RideCar",this);
		// Car controls are turned off before the UnRideCar message, and on before RideCar.
		car.GetComponent<VehicleController>().isCanUse=false;
		NotificationCenter.DefaultCenter.PostNotification(this,"UnRideCar",table);
	}
	
	void DoRide()
	{
		car.GetComponent<VehicleController>().isCanUse=true;
		Hashtable table=new Hashtable();
		table.Add("RideCar",this);
		NotificationCenter.DefaultCenter.PostNotification(this,"RideCar",table);
	}
	/// <summary>
	/// Any collider sets havePeople; overlapping colliders are not counted.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		havePeople=true;
	}
	
	void OnTriggerExit(Collider other)
	{
		havePeople=false;
	}
}
