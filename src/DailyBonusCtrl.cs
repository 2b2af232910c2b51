using UnityEngine;

/// <summary>
/// The daily coin bonus: claimed once a day, and once more a day after watching an ad.
/// </summary>
public class DailyBonusCtrl : MonoBehaviour
{
	public int bonus = 100;

	static void CheckDay()
	{
		string today = System.DateTime.Now.ToString("yyyyMMdd");
		if (PlayerPrefs.GetString("DailyBonusDay") != today)
		{
			PlayerPrefs.SetString("DailyBonusDay", today);
			PlayerPrefs.SetInt("HasGotReward", 0);
			PlayerPrefs.SetInt("HasGotADsReward", 0);
		}
	}

	public static bool IsGot()
	{
		CheckDay();
		return PlayerPrefs.GetInt("HasGotReward") == 1;
	}

	public bool Claim()
	{
		return Give("HasGotReward");
	}

	public bool ClaimByAd()
	{
		return Give("HasGotADsReward");
	}

	bool Give(string flag)
	{
		CheckDay();
		if (PlayerPrefs.GetInt(flag) == 1)
		{
			return false;
		}
		Main.Sington().GetUserData().money += bonus;
		PlayerPrefs.SetInt(flag, 1);
		return true;
	}
}
