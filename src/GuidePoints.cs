/*
 * Marks a guide point as reached once any collider enters its trigger: it removes the point's
 * minimap marker and posts "getNowTarget" so the manager picks the next active point.
 */
using UnityEngine;

public class GuidePoints : MonoBehaviour {
	public MiniMapPoint thisminiMap;
	public GuideType _thisGuideType = GuideType.Other;

	public bool isActive = true;
	// Use this for initialization
	void Awake () {
	
	}
	
	void Start () {
		if(!thisminiMap){
			thisminiMap = this.gameObject.GetComponent<MiniMapPoint> ();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider coll){
		Destroy (thisminiMap);
		isActive = false;
		NotificationCenter.DefaultCenter.PostNotification (this, "getNowTarget");
	}
}
