// Game Data Editor data class of schema Car: a bus, its prices, upgrade stats and items.
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Holds one Car record. Each settable field, on every set, saves its value through
	/// GDEDataManager under the key KEY_field, so record "Bus1" saves nowLevel as "Bus1_nowLevel".
	/// The other fields are read once in LoadFromDict.
	/// </summary>
	public class GDECarData : IGDEData
	{
		public string Key { get; private set; }
		/// <summary>
		/// The new value goes into the field first, and the assignment's value is then passed to
		/// SetBool.
		/// </summary>
		bool _isunlcok; public bool isunlcok { get { return _isunlcok; } set { GDEDataManager.SetBool(Key + "_isunlcok", _isunlcok = value); } }
		int _nowLevel; public int nowLevel { get { return _nowLevel; } set { GDEDataManager.SetInt(Key + "_nowLevel", _nowLevel = value); } }
		/// <summary>
		/// Only the item's Key is saved. A null item throws on .Key after the field has already
		/// been set.
		/// </summary>
		GDEItemData _nowpaint; public GDEItemData nowpaint { get { return _nowpaint; } set { GDEDataManager.SetString(Key + "_nowpaint", (_nowpaint = value).Key); } }
		GDEItemData _nowwheel; public GDEItemData nowwheel { get { return _nowwheel; } set { GDEDataManager.SetString(Key + "_nowwheel", (_nowwheel = value).Key); } }
		public int money { get; private set; }
		public int upDateMoney { get; private set; }
		public string buycarneedrealmoney { get; private set; }
		public string buycarkeykey { get; private set; }
		public string fullUpdatekey { get; private set; }
		public string toshow { get; private set; }
		public float speed { get; private set; }
		public float speedAdd { get; private set; }
		public float handl { get; private set; }
		public float handlAdd { get; private set; }
		public List<GDEItemData> paint_list { get; private set; }
		public List<GDEItemData> wheel_list { get; private set; }
		public List<GDEItemData> borad_list { get; private set; }

		/// <summary>
		/// Saved values take priority, with the record's own value passed as the fallback. A field
		/// missing from d throws KeyNotFoundException.
		/// </summary>
		public void LoadFromDict(string key, Dictionary<string, object> d)
		{
			Key = key;
			_isunlcok = GDEDataManager.GetBool(key + "_isunlcok", d["isunlcok"]);
			_nowLevel = GDEDataManager.GetInt(key + "_nowLevel", d["nowLevel"]);
			// The saved or default item key is looked up as an item record through TryGetCustom.
			GDEDataManager.DataDictionary.TryGetCustom(GDEDataManager.GetString(key + "_nowpaint", d["nowpaint"]), out _nowpaint);
			GDEDataManager.DataDictionary.TryGetCustom(GDEDataManager.GetString(key + "_nowwheel", d["nowwheel"]), out _nowwheel);
			// Convert.ToInt32 accepts whatever numeric type the dictionary holds. A double 2.5
			// becomes 2 because it rounds to even.
			money = Convert.ToInt32(d["money"]);
			upDateMoney = Convert.ToInt32(d["upDateMoney"]);
			buycarneedrealmoney = (string)d["buycarneedrealmoney"];
			buycarkeykey = (string)d["buycarkeykey"];
			fullUpdatekey = (string)d["fullUpdatekey"];
			toshow = (string)d["toshow"];
			speed = Convert.ToSingle(d["speed"]);
			speedAdd = Convert.ToSingle(d["speedAdd"]);
			handl = Convert.ToSingle(d["handl"]);
			handlAdd = Convert.ToSingle(d["handlAdd"]);
			paint_list = GDEDataManager.GetList<GDEItemData>(d["paint_list"]);
			wheel_list = GDEDataManager.GetList<GDEItemData>(d["wheel_list"]);
			borad_list = GDEDataManager.GetList<GDEItemData>(d["borad_list"]);
		}
	}
}
