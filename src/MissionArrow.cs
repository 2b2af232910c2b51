/*
 * Each frame moves an arrow to target and turns it horizontally toward the manager's current guide
 * point. It hides the arrow when that point is nearer than 10 or farther than 130 units, and
 * destroys the arrow when the target, the manager or the point is missing.
 */
using UnityEngine;

public class MissionArrow : MonoBehaviour {

	public Transform target;//目标位置
	public float value1 = 15; //角度强
	public float value2 = 20; //角度的弱
	public Vector3 angleOffset = new Vector3 (); //角度偏移量
	private Vector3 point;
	private Vector3 point2;
	private GuidePointManeger _guidePointManager;
	public bool show = true;
	// Use this for initialization
	void Start () {
	
	}
	
	void LateUpdate () {

		if(!_guidePointManager){
			 _guidePointManager = GameObject.FindObjectOfType<GuidePointManeger> ();
		}


		// Posted before nowTarget is read below, so the check can see a point that was just
		// reached.
		NotificationCenter.DefaultCenter.PostNotification (this, "getNowTarget");

		if(!target||!_guidePointManager||_guidePointManager.nowTarget==null){
			Debug.Log ("notargetorlevelsingle");
			Destroy (this.gameObject);
			return;
		}

		if(target)
			transform.position = target.position;

		if(_guidePointManager.nowTarget){
			this.transform.LookAt(_guidePointManager.nowTarget.transform.position);
		}

		// Keeps only the yaw, then adds the tilt that was computed at the end of the previous
		// frame.
		this.transform.eulerAngles = new Vector3 (0, this.transform.eulerAngles.y, 0);
		this.transform.Rotate (this.angleOffset);

		if(_guidePointManager.nowTarget){
			point = _guidePointManager.nowTarget.transform.position;
		}

		point.y = this.transform.position.y;

		if(Vector3.Distance(point,this.transform.position)<10 || Vector3.Distance(point,this.transform.position) > 130){

			this.transform.localScale = Vector3.zero;

		}else{

			this.transform.localScale = Vector3.one;
		}

		if (!show) {
			this.transform.localScale = Vector3.zero;
		}

		if(target)
			point = target.forward;
		point.y = 0;
		point = point.normalized;
		
		point2 = this.transform.forward;
		point2.y = 0;
		point2 = point2.normalized;
		
		// Takes the angle between the flattened forward vectors of target and arrow, minus 90.
		// Parallel vectors give -90, so value is 1, x tilt is 15 and z tilt is 0. Perpendicular
		// vectors give value 0, x tilt 0 and z tilt 20.
		float angleDiff = Vector3.Angle (point, point2) - 90;
		
		float value = Mathf.Abs (angleDiff) / 90;

		angleOffset.x = value*value1;
		angleOffset.z = (1-value)*value2;

	}
}
