/*
 * Editor context-menu tool. It removes number random entries from missionlist, places startpoint
 * at one remaining entry raised 2.5 units, removes one random finallist entry, then destroys every
 * object still listed. Example: with six missions and number 4, the four removed stay and the two
 * left are destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelCreator : MonoBehaviour
{
	public List<GameObject> missionlist;
	public List<GameObject> finallist;
	public Transform startpoint;
	public int number=4;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	
	}
	
	[ContextMenu("CreatLevel")]
	void CreatLevel()
	{
		for(int i=0;i<number;i++)
		{
			missionlist.RemoveAt(Random.Range(0,missionlist.Count));
		}
		
		int n=Random.Range(0,missionlist.Count);
		startpoint.position=missionlist[n].transform.position;
		startpoint.rotation=missionlist[n].transform.rotation;
		finallist.RemoveAt(Random.Range(0,finallist.Count));
			
		startpoint.Translate(0,2.5f,0);
		
		foreach(GameObject mis in missionlist)
		{
			DestroyImmediate(mis);
		}
		foreach(GameObject fin in finallist)
		{
			DestroyImmediate(fin);
		}
	}
}
