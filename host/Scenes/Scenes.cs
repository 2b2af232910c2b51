using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes and prefabs that Unity's would hold, built with what their scripts reach: one file per part of
/// the game registers its own.
/// </summary>
public static partial class Scenes
{
	public static void Register()
	{
		RegisterCover();
		RegisterGarage();
		RegisterSelect();
		RegisterIngame();
	}

	static partial void RegisterGarage();
	static partial void RegisterSelect();
	static partial void RegisterIngame();
	static partial void LevelTools(GameObject level);

	/// <summary>An object under parent (a root when null), with the components given.</summary>
	public static GameObject Obj(string name, GameObject parent, params System.Type[] components)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		foreach (System.Type t in components) go.AddComponent(t);
		return go;
	}

	public static T Add<T>(string name, GameObject parent) where T : Component
	{
		return Obj(name, parent, typeof(T)).GetComponent<T>();
	}

	public static Text Label(string name, GameObject parent, string text = "")
	{
		Text t = Add<Text>(name, parent);
		t.text = text;
		return t;
	}

	public static Button Press(string name, GameObject parent, UnityAction onClick)
	{
		Button b = Obj(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
		if (onClick != null) b.onClick.AddListener(onClick);
		return b;
	}

	/// <summary>A UI element with the tween name; hidden (scale 0) until its tween shows it.</summary>
	public static GameObject Tween(string tweenName, GameObject parent, bool shown = false, string name = null)
	{
		GameObject go = Obj(name ?? tweenName, parent, typeof(UITween));
		go.GetComponent<UITween>().tweenName = tweenName;
		if (!shown) go.transform.localScale = Vector3.zero;
		return go;
	}

	public static Toggle Switch(string name, GameObject parent, UnityAction<bool> onChange)
	{
		Toggle t = Obj(name, parent, typeof(Image), typeof(Toggle)).GetComponent<Toggle>();
		t.onValueChanged.AddListener(onChange);
		return t;
	}
}
