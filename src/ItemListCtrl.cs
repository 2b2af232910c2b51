/*
 * Builds one clone of the hidden copyobj template under plane for each item, after destroying the
 * previous clones; Garage calls CreatList on every page refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class ItemListCtrl : MonoBehaviour
{
	public RectTransform plane;
	public List<GameObject> list=new List<GameObject>();
	public GameObject copyobj;
	
	// Use this for initialization
	void Start ()
	{
		copyobj.SetActive(false);
	}
	
	public void CreatList(List<GDEItemData> datas)
	{
		for(int i=0;i<list.Count;i++)
		{
			Destroy(list[i]);
		}
		
		list=new List<GameObject>();
			
		for(int i=0;i<datas.Count;i++)
		{
			GameObject go=Instantiate<GameObject>(copyobj);
			go.transform.SetParent(plane);
			// SetParent keeps world scale by default, so local scale is reset to one.
			go.transform.localScale=Vector3.one;
			go.SetActive(true);
			go.GetComponent<ItemBuyButton>().LoadData(datas[i]);
			list.Add(go);
		}
	}
}
