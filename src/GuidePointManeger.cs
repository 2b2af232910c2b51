/*
 * Tracks registered guide points and, on a "getNowTarget" notification, stores the first one still
 * active in nowTarget for other scripts to read.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuidePointManeger : MonoBehaviour {
	public GuidePoints nowTarget;

	public List<GuidePoints> guidePointList = new List<GuidePoints>();

	// Use this for initialization
	void Awake () {
		NotificationCenter.DefaultCenter.AddObserver(this, "getNowTarget");
		NotificationCenter.DefaultCenter.AddObserver (this, "addGuidePoint");
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void addGuidePoint(NotificationCenter.Notification note){
		guidePointList.Add (note.sender.gameObject.GetComponent<GuidePoints> ());
	}

	/// <summary>
	/// The first active point in list order wins; if none is active nowTarget becomes null, but an
	/// empty list leaves nowTarget as it was.
	/// </summary>
	void getNowTarget(){
		for(int i = 0; i < guidePointList.Count;i++){
			if(guidePointList[i].isActive){
				nowTarget = guidePointList[i];
				break;
			}else if(i == guidePointList.Count-1){
				nowTarget = null;
			}

		}
	}


}
