/*
 * Shows the LevelData records whose belongscene matches the user's nowScene as icons made by
 * maker, each given its number, stars and lock state.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class LevelSelect : MonoBehaviour
{
	public LevelListMaker maker;
    public SelectType1 pageSelect;
	// Use this for initialization
	void Start ()
	{
		List<string> levelslist=new List<string>();
		
		List<string> keys=Main.Sington().GetKeysBySchema("LevelData");
		foreach(string key in keys)
		{
			GDELevelDataData data;
			Main.Sington().GetGameData().TryGetCustom(key,out data);
			if(data.belongscene==Main.Sington().GetUserData().nowScene)
			{
				levelslist.Add(key);
			}
		}
		
		
		List<GameObject> icons=maker.MakeList(levelslist.Count);

		for(int i=0;i<icons.Count;i++)
		{
			GDELevelDataData data;
			Main.Sington().GetGameData().TryGetCustom(levelslist[i],out data);
			// Drops the first five characters of the key and parses the rest, so level12 gives 12;
			// a non-numeric remainder makes int.Parse throw.
			icons[i].GetComponent<LevelIcon>().level=int.Parse(data.Key.Remove(0,5));
			icons[i].GetComponent<LevelIcon>().starCount=data.nowStars;
			if(!data.isunlcok)
			{
				icons[i].GetComponent<LevelIcon>().SetLock();
			}
			else 
			{
				icons[i].GetComponent<LevelIcon>().SetUnLock();
			}
		}
	}
	
	public void Back()
	{
		// Back returns to Garage through the Loading scene.
		Loading.LoadScene("Garage","Loading");
	}
        
}
