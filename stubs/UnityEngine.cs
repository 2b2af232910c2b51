// Stand-in for the Unity engine (UnityEngine): objects, scenes and their lifecycle, transforms, math, time,
// input, Resources, PlayerPrefs, and physics and rendering components as plain values. Nothing is drawn,
// simulated or played; EngineHost is the host's side (frames, scenes, prefabs, keys, axes), no Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o == null); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj, float t = 0) { if (obj) Engine.destroyQueue.Add((obj, Time.time + t)); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// Marks the root of the object's hierarchy as kept across scene loads, even when the
			// object is a child. Unity only honours this for root objects and, for a child, logs a
			// warning and keeps nothing.
			if (go) go.transform.root.gameObject.persistent = true;
		}
		public static Object Instantiate(Object original) { return Engine.Clone(original, null, null); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Clone(original, position, rotation); }
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool _active = true, persistent, asset;
		public string tag = "Untagged";
		public int layer;
		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			asset = Engine.prefabDepth > 0;
			// Every GameObject here gets a RectTransform as its first component. Unity gives a
			// plain Transform unless the object is a UI element, so here a check for RectTransform
			// finds one on any object.
			Engine.Attach(this, new RectTransform());
			if (!asset) Engine.all.Add(this);
		}
		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy { get { return _active && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (_active == value) return;
			var before = transform.Tree().Select(t => t.gameObject.activeInHierarchy).ToList();
			_active = value;
			if (value) Engine.Awaken(this); else Engine.Disable(this, before);
		}
		public bool CompareTag(string t) { return tag == t; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return transform.Tree().Where(t => includeInactive || t.gameObject._active).SelectMany(t => t.gameObject.components).OfType<T>().ToArray();
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			Engine.Attach(this, c);
			Engine.FillEmpty(c);
			// Awaken walks the whole tree and sends OnEnable to every enabled behaviour. Adding a
			// component to an active object therefore re-sends OnEnable to the components already
			// there. Unity calls Awake and OnEnable only on the new component.
			if (activeInHierarchy && !Engine.loading) Engine.Awaken(this);
			return c;
		}
		public void SendMessage(string methodName) { Engine.Send(this, methodName, null, true); }
		public void SendMessage(string methodName, object value) { Engine.Send(this, methodName, value, true); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { Engine.Send(this, methodName, value, options == SendMessageOptions.RequireReceiver); }
		public static GameObject Find(string name) { return EngineHost.FindAll(name).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Live().Where(g => g.activeInHierarchy && g.tag == tag).ToArray(); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;
		[NonSerialized] internal bool awoken, started;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public bool CompareTag(string t) { return go.tag == t; }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public Component GetComponent(Type type) { return go.GetComponent(type); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return go.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { go.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { go.SendMessage(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		public bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (awoken && go.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return _enabled && go.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending { mb = this, method = methodName, at = Time.time + time, repeat = -1 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.invokes.Add(new Engine.Pending { mb = this, method = methodName, at = Time.time + time, repeat = repeatRate }); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 _localPosition;
		public Quaternion _localRotation = Quaternion.identity;
		public Vector3 _localScale = Vector3.one;
		[NonSerialized] internal Transform _parent;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
		public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
		public Vector3 localEulerAngles { get { return _localRotation.eulerAngles; } set { _localRotation = Quaternion.Euler(value); } }
		public Vector3 position
		{
			get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
			set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
			set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Transform parent { get { return _parent; } set { SetParent(value, true); } }
		public Transform root { get { return _parent == null ? this : _parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		internal IEnumerable<Transform> Tree() { yield return this; foreach (var c in children.ToList()) foreach (var t in c.Tree()) yield return t; }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
			if (_parent != null) _parent.children.Remove(this);
			_parent = p;
			if (p != null) p.children.Add(this);
			if (!worldPositionStays) return;
			position = wp; rotation = wr;
			Vector3 ps = p == null ? Vector3.one : p.lossyScale;
			_localScale = new Vector3(ps.x == 0 ? ws.x : ws.x / ps.x, ps.y == 0 ? ws.y : ws.y / ps.y, ps.z == 0 ? ws.z : ws.z / ps.z);
		}
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (var part in n.Split('/')) { t = t?.children.FirstOrDefault(c => c.name == part); }
			return t;
		}
		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(d, worldUp);
		}
		public void Rotate(Vector3 eulers) { _localRotation = _localRotation * Quaternion.Euler(eulers); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Translate(Vector3 t) { position += rotation * t; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition { get { return new Vector2(localPosition.x, localPosition.y); } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
	}

	// ---------------- the engine's loop, scenes, cloning and messages ----------------
	internal static class Engine
	{
		internal class Pending { public MonoBehaviour mb; public string method; public float at, repeat; }
		internal static List<GameObject> all = new List<GameObject>();
		internal static List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
		internal static List<Pending> invokes = new List<Pending>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static Dictionary<string, Func<GameObject>> prefabBuilders = new Dictionary<string, Func<GameObject>>();
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		internal static int prefabDepth;
		internal static bool loading;
		internal static string pendingScene;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static IEnumerable<GameObject> Live() { return all.Where(g => !g.destroyed).ToList(); }

		internal static void Attach(GameObject go, Component c) { c.go = go; go.components.Add(c); }

		// Unity's serializer leaves public list, array and string fields empty, never null.
		internal static void FillEmpty(Component c)
		{
			foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}

		static MethodInfo Find(Type t, string name)
		{
			if (methods.TryGetValue((t, name), out var m)) return m;
			for (Type b = t; b != null && m == null; b = b.BaseType)
				m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(t, name)] = m;
		}

		internal static bool Call(Component c, string name, object value = null)
		{
			var m = Find(c.GetType(), name);
			if (m == null) return false;
			var ps = m.GetParameters();
			if (ps.Length == 1 && value is GameObject g && typeof(Component).IsAssignableFrom(ps[0].ParameterType)) value = g.GetComponent(ps[0].ParameterType);
			else if (ps.Length == 1 && value is IConvertible && ps[0].ParameterType.IsPrimitive) value = Convert.ChangeType(value, ps[0].ParameterType);
			try { m.Invoke(c, ps.Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { Error(e.InnerException); }
			catch (ArgumentException e) { Error(e); }
			return true;
		}

		internal static void Error(Exception e)
		{
			EngineHost.Errors.Add(e);
			Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void Send(GameObject go, string name, object value, bool require)
		{
			if (!go || !go.activeInHierarchy) return;
			bool received = false;
			foreach (var c in go.components.ToList()) if (!c.destroyed) received |= Call(c, name, value);
			if (!received && require) Debug.LogError("SendMessage " + name + " has no receiver!");
		}

		internal static void Awaken(GameObject go)
		{
			if (loading) return;
			foreach (var t in go.transform.Tree())
			{
				if (!t.gameObject.activeInHierarchy) continue;
				foreach (var c in t.gameObject.components.ToList())
				{
					if (c.destroyed || !t.gameObject.activeInHierarchy) continue;
					if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
					if (c is Behaviour b && b.enabled && !c.destroyed) Call(c, "OnEnable");
				}
			}
		}

		internal static void Disable(GameObject go, List<bool> before)
		{
			var tree = go.transform.Tree().ToList();
			for (int i = 0; i < tree.Count; i++)
				if (before[i] && !tree[i].gameObject.activeInHierarchy)
					foreach (var c in tree[i].gameObject.components.ToList())
						if (c.awoken && c is Behaviour b && b.enabled) Call(c, "OnDisable");
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go)
			{
				foreach (var t in go.transform.Tree().Reverse().ToList())
				{
					bool active = t.gameObject.activeInHierarchy;
					foreach (var c in t.gameObject.components.ToList()) Unload(c, active);
					t.gameObject.destroyed = true;
					all.Remove(t.gameObject);
				}
				go.transform.SetParent(null, false);
			}
			else if (obj is Component c && !(c is Transform)) { Unload(c, c.go.activeInHierarchy); c.go.components.Remove(c); }
			else obj.destroyed = true;
		}

		static void Unload(Component c, bool active)
		{
			if (c.awoken && active && c is Behaviour b && b.enabled) Call(c, "OnDisable");
			if (c.awoken) Call(c, "OnDestroy");
			c.destroyed = true;
		}

		internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			var src = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<object, object>();
			var copy = CloneTree(src, null, map);
			foreach (var pair in map.ToList()) if (pair.Key is Component c) CopyFields(c, pair.Value, map);
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = pos ?? src.transform.position;
			copy.transform.localRotation = rot ?? src.transform.rotation;
			if (copy.activeInHierarchy) Awaken(copy);
			return (Object)map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			var dst = new GameObject(src.name) { tag = src.tag, layer = src.layer, _active = src._active };
			map[src] = dst; map[src.transform] = dst.transform;
			if (parent != null) dst.transform.SetParent(parent, false);
			foreach (var c in src.components.Skip(1))
			{
				var n = (Component)Activator.CreateInstance(c.GetType(), true);
				Attach(dst, n); map[c] = n;
			}
			foreach (var child in src.transform.children.ToList()) CloneTree(child.gameObject, dst.transform, map);
			return dst;
		}

		static IEnumerable<FieldInfo> Serialized(Type t)
		{
			for (Type b = t; b != null && b != typeof(Component); b = b.BaseType)
				foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || b.Assembly == typeof(Engine).Assembly || f.IsDefined(typeof(SerializeField))))
						yield return f;
		}

		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			foreach (var f in Serialized(from.GetType())) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v == null || v is string) return v;
			if (map.TryGetValue(v, out var m)) return m;
			if (v is Delegate d && d.Target != null && map.TryGetValue(d.Target, out var target)) return Delegate.CreateDelegate(d.GetType(), target, d.Method);
			if (v is Array a)
			{
				var n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			Type t = v.GetType();
			if (v is IList list && t.IsGenericType)
			{
				var n = (IList)Activator.CreateInstance(t);
				foreach (var e in list) n.Add(Remap(e, map));
				return n;
			}
			if (t.IsClass && !(v is Object) && (t.IsDefined(typeof(SerializableAttribute)) || t == typeof(Events.UnityEvent) || t.IsSubclassOf(typeof(Events.UnityEventBase))))
			{
				var n = Activator.CreateInstance(t, true);
				for (Type b = t; b != null; b = b.BaseType)
					foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(n, Remap(f.GetValue(v), map));
				return n;
			}
			return v;
		}

		internal static void LoadNow(string name)
		{
			pendingScene = null;
			if (!scenes.TryGetValue(name, out var build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
			foreach (var g in Live().Where(g => g.transform.parent == null && !g.persistent)) DestroyNow(g);
			invokes.RemoveAll(p => !p.mb);
			Application.loadedLevelName = name;
			EngineHost.SceneLoaded?.Invoke(name);
			var before = all.Count;
			loading = true;
			try { build(); } finally { loading = false; }
			foreach (var g in all.Skip(before).Where(g => g.transform.parent == null).ToList()) Awaken(g);
		}

		internal static void Frame(float dt)
		{
			Input.down = Input.pressed; Input.pressed = new HashSet<KeyCode>();
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime; Time.unscaledTime += dt; Time.frameCount++;
			fixedTime += Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				Each("FixedUpdate");
				// Bodies move only by their velocity at each fixed step, with no gravity, drag or
				// collisions, unlike Unity's physics.
				foreach (var rb in Object.FindObjectsOfType<Rigidbody>()) rb.transform.position += rb.velocity * Time.fixedDeltaTime;
			}
			foreach (var c in Components())
				if (!c.started && c.awoken && (!(c is Behaviour b) || b.enabled) && c.go.activeInHierarchy && !c.destroyed) { c.started = true; Call(c, "Start"); }
			Each("Update");
			foreach (var p in invokes.Where(p => p.at <= Time.time).ToList())
			{
				if (!p.mb) { invokes.Remove(p); continue; }
				if (p.repeat < 0) invokes.Remove(p); else p.at += Math.Max(p.repeat, 1e-4f);
				Call(p.mb, p.method);
			}
			Each("LateUpdate");
			EngineHost.OnFrame?.Invoke();
			Input.down = new HashSet<KeyCode>();
			EndOfFrame();
		}
		static float fixedTime;

		internal static void EndOfFrame()
		{
			foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToList()) { destroyQueue.Remove(d); DestroyNow(d.obj); }
			if (pendingScene != null) LoadNow(pendingScene);
		}

		static List<Component> Components() { return Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList(); }

		static void Each(string message)
		{
			foreach (var c in Components())
				if (c.started && !c.destroyed && c is Behaviour b && b.enabled && c.go.activeInHierarchy) Call(c, message);
		}
	}

	/// <summary>The host's side of the engine: frames, scenes, prefabs, keys and axes. Not Unity API.</summary>
	public static class EngineHost
	{
		public static Action OnFrame;
		public static Action OnReset;
		public static Action<string> SceneLoaded;
		public static List<Exception> Errors = new List<Exception>();
		public static string PrefsFile = "playerprefs.txt";

		public static void Reset(string prefsFile)
		{
			foreach (var g in Engine.all.ToList()) Engine.DestroyNow(g);
			Engine.all.Clear(); Engine.destroyQueue.Clear(); Engine.invokes.Clear(); Engine.pendingScene = null;
			Engine.scenes.Clear(); Engine.prefabBuilders.Clear(); Engine.assets.Clear();
			Time.timeScale = 1; Time.time = Time.unscaledTime = 0;
			Input.axes.Clear(); Input.pressed.Clear(); Input.down.Clear();
			Errors.Clear();
			PrefsFile = prefsFile; PlayerPrefs.values = null;
			OnReset?.Invoke();
		}
		public static void RegisterScene(string name, Action build) { Engine.scenes[name] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { Engine.prefabBuilders[path] = build; }
		public static void RegisterAsset(string path, Object asset) { asset.name = path; Engine.assets[path] = asset; }
		public static void LoadScene(string name) { Engine.LoadNow(name); }
		public static void Step(int frames) { for (int i = 0; i < frames; i++) Engine.Frame(1f / 60); }
		public static void Wait(float seconds) { Step(Mathf.RoundToInt(seconds * 60)); }
		/// <summary>Ends what a UI event started outside a frame: pending destroys and scene loads.</summary>
		public static void Flush() { Engine.EndOfFrame(); }
		public static void PressKey(KeyCode key) { Input.pressed.Add(key); }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static IEnumerable<GameObject> Objects { get { return Engine.Live(); } }
		/// <summary>Scene objects (active ones unless inactiveToo) whose name, or path ending, is nameOrPath.</summary>
		public static List<GameObject> FindAll(string nameOrPath, bool inactiveToo = false)
		{
			var parts = nameOrPath.Trim('/').Split('/');
			return Engine.Live().Where(g => (inactiveToo || g.activeInHierarchy) && Matches(g.transform, parts, parts.Length - 1)).ToList();
		}
		static bool Matches(Transform t, string[] parts, int i)
		{
			if (t == null || t.name != parts[i]) return false;
			return i == 0 || Matches(t.parent, parts, i - 1);
		}
		public static string PathOf(GameObject go) { return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name; }
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
	}

	public static class Resources
	{
		static Dictionary<string, Object> cache = new Dictionary<string, Object>();
		static Resources() { EngineHost.OnReset += () => cache.Clear(); }
		public static Object Load(string path) { return Find(path, null); }
		public static T Load<T>(string path) where T : Object { return (T)Find(path, typeof(T)); }
		static Object Find(string path, Type type)
		{
			string key = path + "|" + type;
			if (cache.TryGetValue(key, out var o) && o) return o;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if ((type == null || type == typeof(TextAsset)) && File.Exists(file)) o = new TextAsset { name = path, text = File.ReadAllText(file) };
			else if (Engine.prefabBuilders.TryGetValue(path, out var build) && (type == null || type == typeof(GameObject)))
			{
				Engine.prefabDepth++;
				try { o = build(); } finally { Engine.prefabDepth--; }
			}
			else if (Engine.assets.TryGetValue(path, out var a) && (type == null || type.IsInstanceOfType(a))) o = a;
			else if (type == typeof(GameObject)) { Engine.prefabDepth++; o = new GameObject(path); Engine.prefabDepth--; }
			else if (type != null) { o = (Object)Activator.CreateInstance(type, true); o.name = path; }
			if (o != null) cache[key] = o;
			return o;
		}
	}

	public class TextAsset : Object { public string text = ""; }

	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;
		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(EngineHost.PrefsFile) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(EngineHost.PrefsFile)) : new Dictionary<string, string>();
				return values;
			}
		}
		/// <summary>
		/// Writes the whole file on every set. Unity keeps changes in memory until Save is called
		/// or the application quits.
		/// </summary>
		static void Set(string key, string value) { Values[key] = value; Save(); }
		public static void Save() { File.WriteAllText(EngineHost.PrefsFile, JsonSerializer.Serialize(Values)); }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
		/// <summary>
		/// Values are stored as strings, so GetInt also parses a key set by SetString or SetFloat
		/// when the text is a valid int. Unity keeps each key's type and returns the default for a
		/// key stored as another type.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0)
		{
			return Values.TryGetValue(key, out var v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var f) ? f : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out var v) ? v : defaultValue; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
	}

	public static class Time
	{
		public static float deltaTime, unscaledDeltaTime, time, unscaledTime, timeScale = 1, fixedDeltaTime = 0.02f;
		public static int frameCount;
	}

	/// <summary>
	/// Only a few keys exist, and their numbers differ from Unity's KeyCode values (Unity's Escape
	/// is 27, here it is 1). Key numbers that are stored or cast do not carry over between the two.
	/// </summary>
	public enum KeyCode { None, Escape, C, V }

	public static class Input
	{
		internal static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>
		/// An axis the host never set reads as 0. Unity throws an ArgumentException for an axis
		/// name that is not set up in the input settings.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out var v) ? v : 0; }
	}

	/// <summary>
	/// A fixed width of 800 that the host may overwrite. Unity reports the real window width.
	/// </summary>
	public static class Screen { public static int width = 800; }

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Random
	{
		static System.Random rng = new System.Random();
		public static void InitState(int seed) { rng = new System.Random(seed); }
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
		/// <summary>
		/// NextDouble never returns 1, so max itself is never produced. Unity's float Range
		/// includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
	}

	[AttributeUsage(AttributeTargets.Method)] public class ContextMenu : Attribute { public ContextMenu(string itemName) { } }
	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }

	// ---------------- math ----------------
	public static class Mathf
	{
		public const float PI = (float)Math.PI, Deg2Rad = PI / 180f, Rad2Deg = 180f / PI, Infinity = float.PositiveInfinity;
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Max(float a, float b) { return Math.Max(a, b); }
		public static int Min(int a, int b) { return Math.Min(a, b); }
		public static int Max(int a, int b) { return Math.Max(a, b); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Acos(float f) { return (float)Math.Acos(f); }
		public static float Asin(float f) { return (float)Math.Asin(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
		public static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
		public static int Clamp(int v, int min, int max) { return v < min ? min : v > max ? max : v; }
		public static float Clamp01(float v) { return Clamp(v, 0, 1); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		public static float Repeat(float t, float length) { return Clamp(t - (float)Math.Floor(t / length) * length, 0, length); }
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public float magnitude { get { return Mathf.Sqrt(x * x + y * y); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return a * d; }
		public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override bool Equals(object o) { return o is Vector2 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return Mathf.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public void Normalize() { this = normalized; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Angle(Vector3 from, Vector3 to)
		{
			float d = Mathf.Sqrt(from.sqrMagnitude * to.sqrMagnitude);
			return d < 1e-15f ? 0 : Mathf.Acos(Mathf.Clamp(Dot(from, to) / d, -1, 1)) * Mathf.Rad2Deg;
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { t = Mathf.Clamp01(t); return a + (b - a) * t; }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current; float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
		}
		/// <summary>Turns the direction and blends the length, as Unity's Slerp of vectors does.</summary>
		public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01(t);
			float ma = a.magnitude, mb = b.magnitude;
			if (ma < 1e-6f || mb < 1e-6f) return Lerp(a, b, t);
			Vector3 na = a / ma, nb = b / mb;
			float angle = Mathf.Acos(Mathf.Clamp(Dot(na, nb), -1, 1));
			Vector3 dir = angle < 1e-4f ? Lerp(na, nb, t).normalized
				: (na * Mathf.Sin((1 - t) * angle) + nb * Mathf.Sin(t * angle)) / Mathf.Sin(angle);
			return dir * (ma + (mb - ma) * t);
		}
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			return u * (2 * Vector3.Dot(u, v)) + v * (q.w * q.w - Vector3.Dot(u, u)) + Vector3.Cross(u, v) * (2 * q.w);
		}
		public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 0.999999f; }
		public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }
		public override bool Equals(object o) { return o is Quaternion q && this == q; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2 ^ w.GetHashCode() >> 1; }
		public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }
		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 n = axis.normalized * Mathf.Sin(angle * Mathf.Deg2Rad / 2);
			return new Quaternion(n.x, n.y, n.z, Mathf.Cos(angle * Mathf.Deg2Rad / 2));
		}
		/// <summary>Z, then X, then Y, as Unity applies Euler angles.</summary>
		public static Quaternion Euler(float x, float y, float z) { return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward); }
		public static Quaternion Euler(Vector3 e) { return Euler(e.x, e.y, e.z); }
		public Vector3 eulerAngles
		{
			get
			{
				float sx = Mathf.Clamp(2 * (w * x - y * z), -1, 1);
				var e = new Vector3(Mathf.Asin(sx), Mathf.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y)), Mathf.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))) * Mathf.Rad2Deg;
				if (Math.Abs(sx) > 0.9999f) e = new Vector3(e.x, Mathf.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z)) * Mathf.Rad2Deg, 0);
				return new Vector3(Mathf.Repeat(e.x, 360) % 360, Mathf.Repeat(e.y, 360) % 360, Mathf.Repeat(e.z, 360) % 360);
			}
			set { this = Euler(value); }
		}
		public static Quaternion Inverse(Quaternion q) { float n = Dot(q, q); return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n); }
		public static float Angle(Quaternion a, Quaternion b) { float d = Math.Min(Math.Abs(Dot(a, b)), 1f); return d > 0.999999f ? 0 : Mathf.Acos(d) * 2 * Mathf.Rad2Deg; }
		public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }
		public static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Vector3 f = forward.normalized, r = Vector3.Cross(up, f).normalized;
			if (r.sqrMagnitude < 1e-6f) r = Vector3.Cross(Vector3.forward, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			float m00 = r.x, m01 = u.x, m02 = f.x, m10 = r.y, m11 = u.y, m12 = f.y, m20 = r.z, m21 = u.z, m22 = f.z, s;
			float tr = m00 + m11 + m22;
			if (tr > 0) { s = Mathf.Sqrt(tr + 1) * 2; return new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, s / 4); }
			if (m00 > m11 && m00 > m22) { s = Mathf.Sqrt(1 + m00 - m11 - m22) * 2; return new Quaternion(s / 4, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s); }
			if (m11 > m22) { s = Mathf.Sqrt(1 + m11 - m00 - m22) * 2; return new Quaternion((m01 + m10) / s, s / 4, (m12 + m21) / s, (m02 - m20) / s); }
			s = Mathf.Sqrt(1 + m22 - m00 - m11) * 2; return new Quaternion((m02 + m20) / s, (m12 + m21) / s, s / 4, (m10 - m01) / s);
		}
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			float d = Dot(a, b);
			if (d < 0) { b = new Quaternion(-b.x, -b.y, -b.z, -b.w); d = -d; }
			float ka = 1 - t, kb = t;
			if (d < 0.9995f) { float th = Mathf.Acos(d), st = Mathf.Sin(th); ka = Mathf.Sin((1 - t) * th) / st; kb = Mathf.Sin(t * th) / st; }
			var q = new Quaternion(a.x * ka + b.x * kb, a.y * ka + b.y * kb, a.z * ka + b.z * kb, a.w * ka + b.w * kb);
			float n = Mathf.Sqrt(Dot(q, q));
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			if (Dot(a, b) < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			var q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float n = Mathf.Sqrt(Dot(q, q));
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
		{
			float angle = Angle(from, to);
			return angle == 0 ? to : Slerp(from, to, Math.Min(1f, maxDegreesDelta / angle));
		}
		public override string ToString() { return eulerAngles.ToString(); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color blue { get { return new Color(0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color yellow { get { return new Color(1, 0.92156863f, 0.015686275f); } }
		public static Color operator *(Color c, float d) { return new Color(c.r * d, c.g * d, c.b * d, c.a * d); }
		public static Color operator *(Color c, Color d) { return new Color(c.r * d.r, c.g * d.g, c.b * d.b, c.a * d.a); }
		public static Color operator +(Color c, Color d) { return new Color(c.r + d.r, c.g + d.g, c.b + d.b, c.a + d.a); }
		public static Color operator -(Color c, Color d) { return new Color(c.r - d.r, c.g - d.g, c.b - d.b, c.a - d.a); }
		/// <summary>
		/// Compares every channel exactly. Unity's Color equality allows a small tolerance, so
		/// colours that Unity treats as equal can compare unequal here.
		/// </summary>
		public static bool operator ==(Color c, Color d) { return c.r == d.r && c.g == d.g && c.b == d.b && c.a == d.a; }
		public static bool operator !=(Color c, Color d) { return !(c == d); }
		public override bool Equals(object o) { return o is Color c && this == c; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() << 2 ^ b.GetHashCode() >> 2 ^ a.GetHashCode() >> 1; }
		public static Color Lerp(Color c, Color d, float t) { return LerpUnclamped(c, d, Mathf.Clamp01(t)); }
		public static Color LerpUnclamped(Color c, Color d, float t) { return c + (d - c) * t; }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	// ---------------- physics and rendering: values only ----------------
	public class Rigidbody : Component
	{
		public Vector3 velocity, centerOfMass;
		public void AddForce(Vector3 force) { }
	}
	public class Collider : Component { public bool enabled = true, isTrigger; }
	public class WheelCollider : Collider { }
	/// <summary>
	/// Size is a settable field that defaults to 64 by 64. In Unity a texture's width and height
	/// come from its image.
	/// </summary>
	public class Texture : Object { public int width = 64, height = 64; }
	public class Sprite : Object { public float width = 64, height = 64; }
	public class Mesh : Object { }
	public class MeshFilter : Component { public Mesh mesh; }
	public class Material : Object
	{
		public Color color = Color.white;
		public Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Material() { }
		public Material(Material source) { color = source.color; textures = new Dictionary<string, Texture>(source.textures); }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string propertyName, Texture value) { textures[propertyName] = value; }
		public Texture GetTexture(string propertyName) { return textures.TryGetValue(propertyName, out var t) ? t : null; }
	}
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Color color = Color.white; public Sprite sprite; }
	public class Light : Behaviour { public Color color = Color.white; }
	public class LensFlare : Behaviour { public Color color = Color.white; }
	public class Projector : Behaviour { public Material material; }
	public class Camera : Behaviour { }
}

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// Empty interface. Unity's ILocalUser has members such as authenticated and Authenticate, and
	/// none of them exist here.
	/// </summary>
	public interface ILocalUser { }
}
