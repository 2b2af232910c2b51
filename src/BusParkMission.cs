/*
 * Runs passenger boarding for one bus stop. Init counts the stop as one good; ParkOK hides the
 * stop, reads the BusRoadInfo waypoints and after 1.5 seconds sends passengers along them one
 * every 2 seconds. Update then waits until every passenger is inactive, destroys the stop and
 * posts BusPeopleGoInOver.
 */
using UnityEngine;

using System.Collections.Generic;

using DG.Tweening;



using System;



public class BusParkMission : MonoBehaviour

{



    public List<DancePeople> list;


    public BusRoadInfo info;

     /// <summary>
     /// Index of the last passenger sent off; NextPeople advances it.
     /// </summary>
     int nowindex = 0;

     /// <summary>
     /// Set by ParkOK; until then Update does nothing.
     /// </summary>
     bool detect;

    void Start()

    {

        Invoke("Init",0.1f);

    }

    void Init()

    {

        // Raises the level's good total by one for this stop.
        NotificationCenter.DefaultCenter.PostNotification(this,"GoodAdd");
    }

    void ParkOK(GameObject obj)

    {
        detect = true;

        info = obj.GetComponent<BusRoadInfo>();

        Invoke("Over",1.5f);

        // Scaling to zero hides the stop while its timers and Update keep running.
        transform.localScale = Vector3.zero;

    }





    void Over()

    {

        // The first passenger starts here; NextPeople then walks the rest at 2-second intervals.
        list[0].WalkToTarget(info.list);
        Invoke("NextPeople",2f);

    }



    void NextPeople()

    {

        nowindex++;



        if (nowindex < list.Count)

        {

            list[nowindex].WalkToTarget(info.list);

            Invoke("NextPeople",2f);

        }

    }



    void Update()

    {

        if (!detect)

        {

            return;

        }



        // Any passenger still active keeps the stop alive one more frame.
        for (int i = 0; i < list.Count; i++)

        {

            if (list[i].gameObject.activeSelf)

            {

                return;

            }

        }



        Destroy(gameObject);

        UITween.HideTween("OpenBusDoor");

		NotificationCenter.DefaultCenter.PostNotification(this,"BusPeopleGoInOver");

    }

}
