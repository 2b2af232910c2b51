// Game Data Editor data class of schema SceneData: a map, its prices and texts.
using System;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Holds one SceneData record. Only isunlcok is saved and restored under KEY_isunlcok, and the
	/// price, image and texts come from the record alone.
	/// </summary>
	public class GDESceneDataData : IGDEData
	{
		public string Key { get; private set; }
		bool _isunlcok; public bool isunlcok { get { return _isunlcok; } set { GDEDataManager.SetBool(Key + "_isunlcok", _isunlcok = value); } }
		public int money { get; private set; }
		public string viewImage { get; private set; }
		public string usd { get; private set; }
		public string sceneShowName { get; private set; }
		public string paykey { get; private set; }
		public string info { get; private set; }

		public void LoadFromDict(string key, Dictionary<string, object> d)
		{
			Key = key;
			// A missing key in d throws KeyNotFoundException.
			_isunlcok = GDEDataManager.GetBool(key + "_isunlcok", d["isunlcok"]);
			money = Convert.ToInt32(d["money"]);
			viewImage = (string)d["viewImage"];
			usd = (string)d["usd"];
			sceneShowName = (string)d["sceneShowName"];
			paykey = (string)d["paykey"];
			info = (string)d["info"];
		}
	}
}
