using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Makes copies of a hidden template under the template's parent.
/// </summary>
public class LevelListMaker : MonoBehaviour
{
	public GameObject copy;

	void Awake()
	{
		copy.SetActive(false);
	}

	public List<GameObject> MakeList(int count)
	{
		List<GameObject> list = new List<GameObject>();
		for (int i = 0; i < count; i++)
		{
			GameObject obj = Instantiate(copy);
			obj.transform.SetParent(copy.transform.parent);
			obj.transform.localScale = copy.transform.localScale;
			obj.SetActive(true);
			list.Add(obj);
		}
		return list;
	}
}
