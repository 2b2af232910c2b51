/*
 * Builds a driving level out of map tiles laid on a 130-unit grid. In the editor, the CreatWorld
 * context menu draws random tile prefabs against easy, medium and hard quotas, chains each tile to
 * the previous tile's outMapVec, and adds start and end pieces. Each placed tile's name, position
 * and angle are recorded in parallel lists. At runtime Awake replays those lists through
 * CreatLevel when autoCreat is set, then moves "FinalPointLoad" to one randomly chosen saved
 * parking pose. Clear must run before regenerating, because it destroys the placed tiles and
 * empties the lists that CreatLevel indexes together.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// One saved local position and Euler rotation for the finishing parking spot. SaveEndPosition
/// fills these, and Awake picks one at random.
/// </summary>
[System.Serializable]
public class ParkinfoItem
{
	public Vector3 endPosition;
	public Vector3 endRotation;
}
/// <summary>
/// Road map creator .
/// 关卡构造
/// 		间距130
/// </summary>
public class  RoadMapCreator : MonoBehaviour
{
	/// <summary>
	/// Full prefab pool. Awake assigns it to selectedMaps, and CreatWorld does the same when
	/// selectedMaps is still null.
	/// </summary>
	public GameObject[] maps;
	public GameObject[] extraMaps;
	private GameObject[] selectedMaps;
	/// <summary>
	/// Number of easy-flagged tiles CreatWorld tries to place. The Save copies below are the
	/// working counters that CreatOne decrements.
	/// </summary>
	public int easyCount;

	public int mediumCount;

	public int hardCount;
	
	private int easyCountSave;
	private int mediumCountSave;
	private int hardCountSave;
	public GameObject startMap;
	public GameObject endMap;
	//储存的地图方向
	public List<Vector2> mapIndex = new List<Vector2>();
	//储存生成的地图
	public List<Map> loadmap = new List<Map>();
	//现在的地图
	public Vector2 nowVec = Vector2.zero;
	public int nowIndex = 0;

	public bool autoCreat = true;

	public int roadNumber = 10;
	/// <summary>
	/// mapsName, mapsPosition, mapsAnlge and stopsActive are parallel lists, where index i
	/// describes the same tile. CreatLevel reads all four with one index, so they must stay the
	/// same length.
	/// </summary>
	public List<string> mapsName;
	
	public List<Vector3> mapsPosition;
	public List<Vector3> mapsAnlge;
	public Vector3 startMapPosition;
	public Vector3 endMapPosition;
	public Vector3 startMapAngle;
	public Vector3 endMapAngle;

	/// <summary>
	/// Set to 13 per tile: for example, 8 tiles gives 104.
	/// </summary>
	public float BestTime;

    public List<ParkinfoItem> endParklist = new List<ParkinfoItem>();
    public List<bool> stopsActive;

    void Awake()
	{
		
		selectedMaps = maps;
		if (autoCreat)
		{
			CreatLevel();
		}

        // Random.Range with ints excludes the upper bound, so any saved entry can be chosen. At
        // least one entry must have been saved beforehand.
        int random = UnityEngine.Random.Range(0, endParklist.Count);
        GameObject.Find("FinalPointLoad").transform.localPosition = endParklist[random].endPosition;
        GameObject.Find("FinalPointLoad").transform.localEulerAngles = endParklist[random].endRotation;

        // Setting the parent this way keeps the marker's world pose while detaching it from its
        // previous parent.
        GameObject.Find("FinalPointLoad").transform.parent = this.transform.parent;
	}

	void Start()
	{
        
	}
    [ContextMenu("清空停车点位置")]
    public void clearRandomEndPositionList() {
        endParklist.Clear();
    }
	[ContextMenu("添加停车点位置")]
    public void SaveEndPosition() {
        ParkinfoItem item = new ParkinfoItem();
        item.endPosition = GameObject.Find("FinalPointLoad").transform.localPosition;
        item.endRotation= GameObject.Find("FinalPointLoad").transform.localEulerAngles;
        endParklist.Add(item);
    }

	public void CreatLevel()
	{
		//创造起点
		GameObject start = Instantiate(startMap, startMapPosition, Quaternion.Euler(startMapAngle)) as GameObject;
		GuidePoints sgp = start.transform.GetComponentInChildren<GuidePoints>();
		// Hands the start piece's GuidePoints to whatever observes "addGuidePoint".
		NotificationCenter.DefaultCenter.PostNotification(sgp,"addGuidePoint");
		//循环生成中间
		for (int i = 0; i < mapsName.Count; i++)
		{
			for (int j = 0; j < selectedMaps.Length; j++)
			{
				// Matches by prefab name. CreatOne renames each instance to its prefab name, so
				// the recorded names line up with prefab names.
				if (mapsName[i] == selectedMaps[j].name)
				{
					GameObject map = Instantiate(selectedMaps[j], mapsPosition[i], Quaternion.Euler(mapsAnlge[i])) as GameObject;

                    // CreatOne always records false here, so regenerated tiles lose their bus stop
                    // unless the entry is switched on in the inspector.
                    if (!stopsActive[i])
                    { 
                       map.GetComponent<Map>().DestoryBusStop();
                    }
                    
				}

			}
		}
		//终点
		Instantiate(endMap, endMapPosition, Quaternion.Euler(endMapAngle));

	}

	[ContextMenu("CreatMap")]
	void CreatWorld()
	{
		// Destroys the previous layout and resets nowVec and nowIndex, so the new chain starts
		// again at the origin.
		Clear();

		//if Prefabs havent been seleted, use whole prefabs.
		if (selectedMaps == null)
		{
			selectedMaps = maps;
		}
		easyCountSave = easyCount;
		mediumCountSave = mediumCount;
		hardCountSave = hardCount;
		// Runs until every difficulty quota is used up, or at most 1000 attempts.
		int safe = 1000;
		// CreatOne may return without placing a tile when the drawn tile's quota is used up, so
		// the loop keeps drawing. The 1000-pass cap ends it when the pool cannot fill a quota, for
		// example hardCount 2 with no prefab flagged hard.
		while (easyCountSave > 0 || mediumCountSave > 0 || hardCountSave > 0)
		{

			CreatOne();
			safe--;
			if (safe <= 0)
			{
				break;
			}
		}
		//creat startMap
		Map startmap = (Instantiate(startMap, new Vector3(0, 0, 0), Quaternion.Euler(0, 0, 0))as GameObject)
			.GetComponent<Map>();
		// Inserting at index 0 keeps loadmap[Count - 1] pointing at the last tile placed.
		loadmap.Insert(0,startmap);
		startmap.transform.parent = this.transform;
		startMapPosition = startmap.transform.position;
		startMapAngle = startmap.transform.eulerAngles;
		// Steps one cell past the last tile. For example, a last tile at (0,3) exiting along (1,0)
		// puts the end piece at (1,3), which is world (130, 0, 390).
		nowVec += loadmap[loadmap.Count - 1].outMapVec;

		//creat endMap
		Map endmap = (Instantiate(endMap, new Vector3(nowVec.x * 130, 0, nowVec.y * 130), Quaternion.Euler(0, 0, 0))as GameObject)
			.GetComponent<Map>();
		//随最后地图旋转角度
		if (loadmap[loadmap.Count - 1].outMapVec.x == 1)
		{
			endmap.transform.localEulerAngles = new Vector3(0, 270, 0);
		}
		if (loadmap[loadmap.Count - 1].outMapVec.x == -1)
		{
			endmap.transform.localEulerAngles = new Vector3(0, 90, 0);
		}
		if (loadmap[loadmap.Count - 1].outMapVec.y == 1)
		{
			endmap.transform.localEulerAngles = new Vector3(0, 180, 0);
		}
		if (loadmap[loadmap.Count - 1].outMapVec.y == -1)
		{
			endmap.transform.localEulerAngles = new Vector3(0, 0, 0);
		}
		loadmap.Add(endmap);
		endmap.transform.parent = this.transform;
		endMapPosition = endmap.transform.position;
		endMapAngle = endmap.transform.eulerAngles;

		BestTime = mapsName.Count * 13;
	}

	void Clear()
	{
		nowIndex = 0;
		nowVec= Vector2.zero;
		for (int i = 0; i < loadmap.Count; i++)
		{
			if (loadmap[i] != null)
			{

				// Uses DestroyImmediate because this runs from editor context menus. Entries
				// already deleted by hand are null and are skipped.
				DestroyImmediate(loadmap[i].gameObject);
			}
		}
		stopsActive.Clear();
		mapIndex.Clear();
		loadmap.Clear();
		mapsName.Clear();
		mapsPosition.Clear();
		mapsAnlge.Clear();
	}
	void CreatOne()
	{
		//获取随机数（地图）
		int index = UnityEngine.Random.Range(0, selectedMaps.Length);
		// A prefab with no difficulty flag passes all three checks and is placed without using any
		// quota.
		if (selectedMaps[index].GetComponent<Map>().easy)
		{
			if (easyCountSave > 0)
			{
				easyCountSave--;
			}
			else
			{
				return;
			}
		}
		if (selectedMaps[index].GetComponent<Map>().medium)
		{
			if (mediumCountSave > 0)
			{
				mediumCountSave--;
			}
			else
			{
				return;
			}
		}
		if (selectedMaps[index].GetComponent<Map>().hard)
		{
			if (hardCountSave > 0)
			{
				hardCountSave--;
			}
			else
			{
				return;
			}
		}

		//获取输出位置
		Vector2 nowInVec;
		if (nowIndex == 0)
		{
			// The first tile enters along +y, so it lands at grid (0,1), which is world (0, 0,
			// 130), just past the start piece at the origin.
			nowInVec = new Vector2(0, 1);
		}
		else
		{
			nowInVec = loadmap[loadmap.Count - 1].outMapVec;
		}
		nowVec += nowInVec;
		//创造地图
		Map map = (Instantiate(selectedMaps[index], new Vector3(nowVec.x * 130, 0, nowVec.y * 130), Quaternion.Euler(0, 0, 0))as GameObject)
			.GetComponent<Map>();
		// Replaces Unity's "(Clone)" suffix so the name recorded below matches the prefab name.
		map.gameObject.name = selectedMaps[index].name;
		//随机翻转
		map.ChooseRotateRandom(nowInVec);

		map.transform.parent = this.transform;
		loadmap.Add(map);
		mapIndex.Add(nowVec);
		stopsActive.Add(false);
		mapsName.Add(map.gameObject.name);
		mapsPosition.Add(map.transform.position);
		mapsAnlge.Add(map.transform.eulerAngles);

		nowIndex++;
	}
}
