/*
 * Pulses the lens flare color between its start color and red every 0.3 seconds, looping forever
 * in yoyo.
 */
using UnityEngine;

using DG.Tweening;








using UnityEngine.Events;



public class AlarmLamp :  MonoBehaviour  


{



    public LensFlare light;

    // Use this for initialization

    void Start()
    {
        DOTween.To(() => light.color, (x) => {
        
        light.color = x;
        }, Color.red,0.3f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);

    }



  



}
