/*
 * Holds the waypoint transforms that passengers are given through WalkToTarget.
 */
using UnityEngine;




public class BusRoadInfo : MonoBehaviour

{



    public Transform[] list;


    void Start()

    {



    }

}
