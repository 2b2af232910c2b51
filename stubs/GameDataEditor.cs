// Stand-in for the Game Data Editor asset: reads Resources/NAME.json, one data object per key, values kept in PlayerPrefs.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
	public interface IGDEData
	{
		void LoadFromDict(string key, Dictionary<string, object> dict);
	}

	public static class GDEDataManager
	{
		public static Dictionary<string, object> DataDictionary = new Dictionary<string, object>();

		public static void Init(string name)
		{
			DataDictionary = new Dictionary<string, object>();
			GDEExtensionMethods.cache.Clear();
			using (JsonDocument doc = JsonDocument.Parse(Resources.Load<TextAsset>(name).text))
			{
				foreach (JsonProperty item in doc.RootElement.EnumerateObject())
				{
					Dictionary<string, object> fields = new Dictionary<string, object>();
					foreach (JsonProperty f in item.Value.EnumerateObject())
						fields[f.Name] = ToValue(f.Value);
					DataDictionary[item.Name] = fields;
				}
			}
		}

		// Numbers become int or float, arrays List<float> or List<string>.
		static object ToValue(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Number: int i; return e.TryGetInt32(out i) ? (object)i : e.GetSingle();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				case JsonValueKind.Array:
					if (e.GetArrayLength() > 0 && e[0].ValueKind == JsonValueKind.Number)
					{
						List<float> floats = new List<float>();
						foreach (JsonElement x in e.EnumerateArray()) floats.Add(x.GetSingle());
						return floats;
					}
					List<string> strings = new List<string>();
					foreach (JsonElement x in e.EnumerateArray()) strings.Add(x.GetString());
					return strings;
				default: return e.GetString();
			}
		}

		public static bool GetAllDataKeysBySchema(string schema, out List<string> keys)
		{
			keys = new List<string>();
			foreach (KeyValuePair<string, object> item in DataDictionary)
			{
				object s;
				if ((item.Value as Dictionary<string, object>).TryGetValue("_gdeSchema", out s) && (string)s == schema)
					keys.Add(item.Key);
			}
			return keys.Count > 0;
		}

		// The data classes save a set value under KEY_FIELD and read it back, the file's value as default.
		public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
		public static int GetInt(string key, object defVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : System.Convert.ToInt32(defVal); }
		public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
		public static bool GetBool(string key, object defVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : (bool)defVal; }
		public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
		public static string GetString(string key, object defVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : (string)defVal; }

		// The cached objects of a list of keys (List<string> from the file).
		public static List<T> GetList<T>(object keys) where T : IGDEData, new()
		{
			List<T> list = new List<T>();
			foreach (string k in (List<string>)keys)
			{
				T v;
				DataDictionary.TryGetCustom(k, out v);
				list.Add(v);
			}
			return list;
		}
	}
}

// Global namespace, as the asset has it: scripts call it without using GameDataEditor.
public static class GDEExtensionMethods
{
	internal static Dictionary<object, object> cache = new Dictionary<object, object>();

	public static bool TryGetCustom<TKey, TValue, T>(this Dictionary<TKey, TValue> dict, TKey key, out T value) where T : GameDataEditor.IGDEData, new()
	{
		object cached;
		if (cache.TryGetValue(key, out cached))
		{
			value = (T)cached;
			return true;
		}
		TValue fields;
		if (!dict.TryGetValue(key, out fields))
		{
			value = default(T);
			return false;
		}
		value = new T();
		cache[key] = value;
		value.LoadFromDict(key.ToString(), fields as Dictionary<string, object>);
		return true;
	}
}
