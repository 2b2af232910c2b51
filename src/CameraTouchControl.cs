/*
 * Turns this object's rotation from the touch axes "TX" and "TY" and adds a steady yaw spin while
 * auto mode is on. Each frame the shown rotation eases toward the target angle. setManual stops
 * the spin, and setAutoWithDelay turns it back on five seconds later through Invoke.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class CameraTouchControl : MonoBehaviour {

    public Vector3 initPosition;
    public Vector3 initAngle;
    Vector3 startAngle;
    Vector3 nowAngle;
    bool isRotateAuto = true;
    public float touchMoveSpeed = 10;
    public float autoRotatrAngularSpeed = 10;

    public Vector3 angle = Vector3.zero;
    void Awake() {
     
    }
    // Use this for initialization
    void Start() {
        isRotateAuto = true;
        startAngle = angle;
        // Scales the speed by 800 over the screen width. For example, a width of 1600 halves the
        // default of 10 to 5.
        touchMoveSpeed = 800f/Screen.width * touchMoveSpeed;
    }

    void resetCamera(){ 
          angle = startAngle;
    }
    // Update is called once per frame
    void Update() {
        angle.y += CnControls.CnInputManager.GetAxis("TX") * touchMoveSpeed * Time.deltaTime;
        angle.x -= CnControls.CnInputManager.GetAxis("TY") * touchMoveSpeed * Time.deltaTime;
        // Pitch is held between 2 and 89 degrees.
        angle.x = Mathf.Clamp(angle.x,2,89);
        if (isRotateAuto)
            angle.y += autoRotatrAngularSpeed * Time.deltaTime;

        // Each frame closes the fraction 5 × deltaTime of the gap. For example, at 60 fps that is
        // about 8%, which gives a smooth trail behind the target.
        nowAngle = Vector3.Slerp(nowAngle, angle , 5 * Time.deltaTime);
        transform.eulerAngles = nowAngle;
    }

    public void setAutoWithDelay()
    { 
        Invoke("setAuto",5);
    }
    void setAuto() { 
      isRotateAuto = true;
    }
    public void setManual() {
        isRotateAuto = false;
    }




}
