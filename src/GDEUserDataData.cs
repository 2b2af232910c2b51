// Game Data Editor data class of schema UserData: the player's coins, level, bus and map.
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Holds the player's UserData record. All four fields are saved under KEY_field on every set
	/// and restored from there on load.
	/// </summary>
	public class GDEUserDataData : IGDEData
	{
		public string Key { get; private set; }
		/// <summary>
		/// A compound update such as money += bonus in DailyBonusCtrl reads the value and then sets
		/// it, so the sum is saved at once.
		/// </summary>
		int _money; public int money { get { return _money; } set { GDEDataManager.SetInt(Key + "_money", _money = value); } }
		int _nowlevel; public int nowlevel { get { return _nowlevel; } set { GDEDataManager.SetInt(Key + "_nowlevel", _nowlevel = value); } }
		string _nowcar; public string nowcar { get { return _nowcar; } set { GDEDataManager.SetString(Key + "_nowcar", _nowcar = value); } }
		string _nowScene; public string nowScene { get { return _nowScene; } set { GDEDataManager.SetString(Key + "_nowScene", _nowScene = value); } }

		public void LoadFromDict(string key, Dictionary<string, object> d)
		{
			Key = key;
			// Each field falls back to the record's value when nothing is saved under its key.
			_money = GDEDataManager.GetInt(key + "_money", d["money"]);
			_nowlevel = GDEDataManager.GetInt(key + "_nowlevel", d["nowlevel"]);
			_nowcar = GDEDataManager.GetString(key + "_nowcar", d["nowcar"]);
			_nowScene = GDEDataManager.GetString(key + "_nowScene", d["nowScene"]);
		}
	}
}
