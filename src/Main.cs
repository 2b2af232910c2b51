/*
 * Lazily created singleton that keeps game data reachable across scenes. Sington builds a
 * persistent object named Main on first use, and adding the component runs Awake, which
 * initializes GDEDataManager before the call returns. Other classes read records through
 * GetGameData, GetKeysBySchema, GetUserData and GetNowLevelData, while Update handles the Escape
 * key.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
using eeGames.Widget;

/// <summary>
/// 游戏主数据管理器
/// </summary>
public class Main : MonoBehaviour
{
	/// <summary>
	/// Data must load before any GetGameData or GetKeysBySchema call.
	/// </summary>
	void Awake()
	{
		//gde数据初始化
		GDEDataManager.Init("gde_data");
		
		
	}
	
	#region UserData
            public int nowCoins;
	#endregion
        
        
	/// <summary>
	/// 游戏中获取数据格式等于==>Main.Sington().数据库中表名=数据index
	/// 表-行
	/// </summary>
	/// <returns>The game data.</returns>
	public Dictionary<string, object>  GetGameData()
	{
		return GDEDataManager.DataDictionary;
	}

	public List<string> GetKeysBySchema(string schemaName)
	{
		List<string> keys;
		GDEDataManager.GetAllDataKeysBySchema(schemaName,out keys);
		return keys;
	}

    public int nowLevel = 1;

	
    public GDELevelDataData GetNowLevelData(int levelIndex)
    {
        GDELevelDataData nowData;
        // Level records are keyed as "level" plus the index.
        GetGameData().TryGetCustom("level" + levelIndex, out nowData);
        return nowData;
    }
	
	public GDEUserDataData GetUserData()
	{		
        GDEUserDataData nowData;
        // Looked up from the dictionary on every call rather than cached.
        GetGameData().TryGetCustom("UserData", out nowData);
        return nowData;
		
	}
	
	private static Main mainSington;
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
            // Escape is ignored in the Loading and ingame scenes.
            if (Application.loadedLevelName == "Loading" || Application.loadedLevelName == "ingame")
            {
                return;
            }
			// The spawned prefab is renamed ExitGame, so this Find stops a second one opening
			// while it exists.
			if(GameObject.Find("ExitGame")==null)
			{
                SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);
				(Instantiate(Resources.Load("ExitGame")) as GameObject).name="ExitGame";
			}
		}
	}
	
	public static Main Sington()
	{
		if(mainSington==null)
		{
			GameObject nowobj=new GameObject();
			nowobj.name="Main";
			// DontDestroyOnLoad keeps this object and its data through scene changes.
			DontDestroyOnLoad(nowobj);
			mainSington=nowobj.AddComponent<Main>();
			
			return mainSington;
		}
		return mainSington;
	}
}
