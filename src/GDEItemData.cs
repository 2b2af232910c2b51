// Game Data Editor data class of schema Item: a paint, wheel or side rail of a bus.
using System.Collections.Generic;
using UnityEngine;

namespace GameDataEditor
{
	public class GDEItemData : IGDEData
	{
		public string Key { get; private set; }
		/// <summary>
		/// The setter stores the value in the field and also passes it to GDEDataManager.SetBool
		/// under Key + "_isunlcok", the same key LoadFromDict reads through GetBool.
		/// </summary>
		bool _isunlcok; public bool isunlcok { get { return _isunlcok; } set { GDEDataManager.SetBool(Key + "_isunlcok", _isunlcok = value); } }
		public int money { get; private set; }
		public Color paintcolor { get; private set; }
		public string icon { get; private set; }
		public string resouce { get; private set; }

		public void LoadFromDict(string key, Dictionary<string, object> d)
		{
			Key = key;
			_isunlcok = GDEDataManager.GetBool(key + "_isunlcok", d["isunlcok"]);
			money = System.Convert.ToInt32(d["money"]);
			// paintcolor needs at least four floats in r, g, b, a order; [1, 0, 0, 1] gives opaque
			// red.
			List<float> c = (List<float>)d["paintcolor"];
			paintcolor = new Color(c[0], c[1], c[2], c[3]);
			icon = (string)d["icon"];
			resouce = (string)d["resouce"];
		}
	}
}
