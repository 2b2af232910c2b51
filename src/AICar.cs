/*
 * Drives a car along a chain of RoadPoint waypoints: Update turns it toward the current point
 * about the vertical axis only, then moves on to point.next within 3 units, while FixedUpdate
 * pushes it forward.
 */
using UnityEngine;

using DG.Tweening;








using UnityEngine.Events;



public class AICar :  MonoBehaviour  


{

    public RoadPoint point;
    // Use this for initialization
    void Start () {
	
	}
    private Vector3 oldRotation;
    private Vector3 saveangle;
    void Update()
    {
        if (point == null)
        {
            return;
        }
        oldRotation = transform.eulerAngles;

        transform.LookAt(point.transform);
        saveangle = transform.eulerAngles;
        transform.eulerAngles = oldRotation;
        saveangle.x =0;
        saveangle.z = 0;
        // Turns at most 100 degrees per second; at 50 fps that is 2 degrees per frame.
        transform.rotation = Quaternion.RotateTowards(transform.rotation,Quaternion.Euler(saveangle),100*Time.deltaTime);

        if (Vector3.Distance(transform.position, point.transform.position) < 3)
        {
            point = point.next;
        }
    }

    void FixedUpdate()
    {
        GetComponent<Rigidbody>().velocity = transform.forward*10;
        GetComponent<Rigidbody>().AddForce(-transform.up * 10000);
    }
}
