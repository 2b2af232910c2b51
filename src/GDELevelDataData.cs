// Game Data Editor data class of schema LevelData: a level's time limit, star times, reward and map.
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Holds one LevelData record. nowStars and isunlcok are saved under KEY_nowStars and
	/// KEY_isunlcok on every set and restored from there on load.
	/// </summary>
	public class GDELevelDataData : IGDEData
	{
		public string Key { get; private set; }
		int _nowStars; public int nowStars { get { return _nowStars; } set { GDEDataManager.SetInt(Key + "_nowStars", _nowStars = value); } }
		bool _isunlcok; public bool isunlcok { get { return _isunlcok; } set { GDEDataManager.SetBool(Key + "_isunlcok", _isunlcok = value); } }
		public float Time { get; private set; }
		public float g3st { get; private set; }
		public float g2st { get; private set; }
		public int money { get; private set; }
		public string belongscene { get; private set; }

		public void LoadFromDict(string key, Dictionary<string, object> d)
		{
			Key = key;
			// Saved progress wins over the record's nowStars and isunlcok. The time limit, star
			// times, reward and map are read from the record only.
			_nowStars = GDEDataManager.GetInt(key + "_nowStars", d["nowStars"]);
			_isunlcok = GDEDataManager.GetBool(key + "_isunlcok", d["isunlcok"]);
			Time = Convert.ToSingle(d["Time"]);
			g3st = Convert.ToSingle(d["g3st"]);
			g2st = Convert.ToSingle(d["g2st"]);
			money = Convert.ToInt32(d["money"]);
			belongscene = (string)d["belongscene"];
		}
	}
}
