/*
 * Fills the level icons for the user's current scene. It collects the LevelData keys whose
 * belongscene equals nowScene, then hands them in order to levelList. Each icon gets its number,
 * star count and lock state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

public class _LevelSelect : MonoBehaviour {

    public List<GameObject> levelList;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void freshLevels() {
        List<string> keys = new List<string>();
        foreach (string key in Main.Sington().GetKeysBySchema("LevelData")) { 
         GDELevelDataData levelData;
            Main.Sington().GetGameData().TryGetCustom(key,out levelData);
            if (levelData.belongscene == Main.Sington().GetUserData().nowScene) {
                keys.Add(key);
            }
        }
        // keys must hold at least as many matching levels as there are icons, or keys[i] throws.
        for (int i = 0; i < levelList.Count; i++)
        {
            GDELevelDataData levelData;
            Main.Sington().GetGameData().TryGetCustom(keys[i], out levelData);
            // The level number is the key with its first five characters removed. For example,
            // "Level12" gives 12.
            levelList[i].GetComponent<_LevelIcon>().level = int.Parse(levelData.Key.Remove(0,5));
            levelList[i].GetComponent<_LevelIcon>().starCount = levelData.nowStars;
            if (!levelData.isunlcok)
            {
                levelList[i].GetComponent<_LevelIcon>().SetLock();
            }
            else {
                levelList[i].GetComponent<_LevelIcon>().SetUnLock();
            }
         
        }
    }
}
