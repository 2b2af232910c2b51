// Stand-in for Realistic Car Controller (RCCCarControllerV2): its settings only, no car physics.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl = true;
    public Transform FrontRightWheelTransform;
    public Transform FrontLeftWheelTransform;
    public Transform RearRightWheelTransform;
    public Transform RearLeftWheelTransform;
    public float steerAngle;
    public float maxspeed;

    public void EngineCurveInit()
    {
    }
}
