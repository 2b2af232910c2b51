using UnityEngine;

/// <summary>
/// The class holds no behaviour beyond empty Unity callbacks.
/// </summary>
public class TestCreatObjList : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
