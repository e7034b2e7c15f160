// Stand-in for the Unity 4 engine (UnityEngine): Host, the player's frame loop, scene loader, life cycle, Instantiate/Destroy, invokes and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static int ScreenWidth = 800, ScreenHeight = 480;
		public static SystemLanguage SystemLanguage = SystemLanguage.English;
		public static bool HasQuit;
		// Exceptions thrown by the scripts: logged to standard error and skipped, as Unity does.
		public static List<Exception> Errors = new List<Exception>();

		internal static List<GameObject> all = new List<GameObject>();
		internal static List<KeyValuePair<Object, double>> later = new List<KeyValuePair<Object, double>>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<string> order = new List<string>();
		internal static int level = -1;
		internal static string levelName = "", pending;
		internal static AsyncOperation loading;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<ValueTuple<Type, string, int>, MethodInfo> methods = new Dictionary<ValueTuple<Type, string, int>, MethodInfo>();
		static bool building;

		internal class Invocation { public MonoBehaviour owner; public string name; public double at; }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; order.Add(name); }

		// Ends the scene (all but DontDestroyOnLoad objects and prefabs go), builds the named one with the
		// life cycle held back, then wakes every active object of it.
		public static void LoadScene(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build)) { Debug.LogError("Level '" + name + "' couldn't be loaded"); return; }
			pending = null;
			foreach (GameObject g in all.ToArray()) if (g.transform.p is null && !g.keep && !g.prefab) Kill(g);
			level = order.IndexOf(name);
			levelName = name;
			building = true;
			try { build(); } finally { building = false; }
			foreach (GameObject g in all.ToArray()) if (g.transform.p is null) Refresh(g);
			Flush();
		}

		// One frame of 1/60 s: Start, Update, invokes, coroutines, LateUpdate, OnGUI, then destroys and a pending load.
		public static void Step()
		{
			Time.frameCount++;
			Time.t += Time.deltaTime;
			Input.Next();
			Each("Start");
			// No FixedUpdate is sent; Unity also calls FixedUpdate on each fixed physics step.
			Each("Update");
			foreach (Invocation i in invokes.ToArray())
			{
				if (Time.t < i.at || !invokes.Remove(i)) continue;
				if (!Call(i.owner, i.name, null, false)) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called.");
			}
			foreach (Coroutine c in routines.ToArray()) if (!c.done && Ready(c)) Advance(c);
			// Progress climbs by a fixed 0.3 a frame, so the cap of 0.9 is reached on the third
			// Step; in Unity progress follows the actual load.
			if (loading != null) loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
			Each("LateUpdate");
			// OnGUI is sent once a frame here; Unity can call it several times a frame, once for
			// each GUI event.
			Each("OnGUI");
			Flush();
			if (loading != null && loading.progress >= 0.9f && loading.allowSceneActivation)
			{
				AsyncOperation op = loading;
				loading = null;
				LoadScene(op.scene);
				op.progress = 1f;
				op.isDone = true;
			}
			else if (pending != null) LoadScene(pending);
		}

		public static void Wait(float seconds) { for (int n = Mathf.RoundToInt(seconds * 60f); n > 0; n--) Step(); }

		public static void Reset()
		{
			foreach (GameObject g in all.ToArray()) if (g.transform.p is null) Kill(g);
			all.Clear(); later.Clear(); invokes.Clear(); routines.Clear(); scenes.Clear(); order.Clear();
			level = -1; levelName = ""; pending = null; loading = null; HasQuit = false;
			Time.t = 0; Time.frameCount = 0; Time.timeScale = 1f;
			Input.pending.Clear(); Input.down.Clear();
			Errors.Clear(); AudioSource.Played.Clear(); AndroidJavaClass.Calls.Clear();
			PlayerPrefs.store.Reload();
			PreviewLabs.PlayerPrefs.Reload();
		}

		public static List<GameObject> Objects() { return all.FindAll(g => !g.destroyed && !g.transform.root.gameObject.prefab); }

		// An object by name or by "a/b/c" path suffix; an active one if there is one.
		public static GameObject Find(string nameOrPath)
		{
			string[] parts = nameOrPath.Split('/');
			GameObject found = null;
			foreach (GameObject g in Objects())
			{
				Transform t = g.transform;
				int i = parts.Length - 1;
				for (; i >= 0 && !(t is null) && t.name == parts[i]; i--) t = t.p;
				if (i >= 0) continue;
				if (g.activeInHierarchy) return g;
				if (found is null) found = g;
			}
			return found;
		}

		// What NGUI does for a tap on a button.
		public static void Click(GameObject go)
		{
			Collider c = go.GetComponent<Collider>();
			if (c != null && !c.enabled) return;	// NGUI's touch ray hits enabled colliders only
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}

		// Takes go and its children out of the scene until Instantiate clones them into it.
		public static GameObject MakePrefab(GameObject go)
		{
			go.transform.SetParent(null);
			go.prefab = true;
			Refresh(go);
			return go;
		}

		// Marks the key down for the next frame (Input.GetKeyDown).
		public static void PressKey(KeyCode key) { Input.pending.Add(key); }

		// ---- life cycle ----

		internal static void Refresh(GameObject g)
		{
			if (building) return;
			foreach (Transform t in g.transform.Subtree())
				foreach (Component c in t.gameObject.comps.ToArray()) if (c is Behaviour) Refresh((Behaviour)c);
		}

		// Awake the first time the object is active in the running scene; OnEnable/OnDisable as that and
		// enabled change; an inactive object's coroutines stop.
		internal static void Refresh(Behaviour b)
		{
			if (building || b.destroyed) return;
			GameObject g = b.gameObject;
			bool live = g.activeInHierarchy && !g.transform.root.gameObject.prefab;
			if (live && !b.awoken) { b.awoken = true; Call(b, "Awake", null, false); }
			bool on = live && b.on && !b.destroyed && g.activeInHierarchy;
			if (on != b.enabledCalled) { b.enabledCalled = on; Call(b, on ? "OnEnable" : "OnDisable", null, false); }
			if (!g.activeInHierarchy) Stop(c => c.owner == (object)b);
		}

		static void Each(string message)
		{
			foreach (GameObject g in all.ToArray())
				foreach (Component c in g.comps.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b is null || !b.enabledCalled || b.destroyed) continue;
					if (message != "Start") { if (b.started) Call(b, message, null, false); }
					else if (!b.started) { b.started = true; Call(b, "Start", null, false); }
				}
		}

		internal static MethodInfo Method(Type type, string name, int argc)
		{
			MethodInfo m;
			ValueTuple<Type, string, int> key = ValueTuple.Create(type, name, argc);
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				foreach (MethodInfo x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (x.Name == name && x.GetParameters().Length == argc) { m = x; break; }
			return methods[key] = m;
		}

		// Calls a script method by name, private ones too; an IEnumerator result runs as a coroutine.
		internal static bool Call(Component c, string name, object arg, bool hasArg)
		{
			MethodInfo m = Method(c.GetType(), name, hasArg ? 1 : 0) ?? Method(c.GetType(), name, hasArg ? 0 : 1);
			if (m == null) return false;
			try
			{
				object r = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
				if (r is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
			}
			catch (Exception e) { Fail(e is TargetInvocationException ? e.InnerException : e); }
			return true;
		}

		static void Fail(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}

		// ---- coroutines ----

		internal static void Advance(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Fail(e); more = false; }
			if (!more) { c.done = true; routines.Remove(c); return; }
			object y = c.routine.Current;
			c.frame = Time.frameCount + 1;
			c.until = y is WaitForSeconds ? Time.t + ((WaitForSeconds)y).seconds : 0;
			c.wait = y is IEnumerator ? c.owner.StartCoroutine((IEnumerator)y) : y is Coroutine || y is AsyncOperation ? y : null;
		}

		static bool Ready(Coroutine c)
		{
			if (Time.frameCount < c.frame || Time.t < c.until) return false;
			Coroutine w = c.wait as Coroutine;
			return w != null ? w.done : !(c.wait is AsyncOperation) || ((AsyncOperation)c.wait).isDone;
		}

		internal static void Stop(Predicate<Coroutine> which)
		{
			foreach (Coroutine c in routines) if (which(c)) c.done = true;
			routines.RemoveAll(which);
		}

		// ---- destroy ----

		static void Flush()
		{
			List<KeyValuePair<Object, double>> due = later.FindAll(e => e.Value <= Time.t);
			later.RemoveAll(e => e.Value <= Time.t);
			foreach (KeyValuePair<Object, double> e in due) Kill(e.Key);
		}

		internal static void Kill(Object o)
		{
			if (o is null || o.destroyed || o is Transform) return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (!(c is null)) { Unload(c); c.go.comps.Remove(c); }
			if (g is null) { o.destroyed = true; return; }
			List<Transform> tree = g.transform.Subtree();
			foreach (Transform t in tree) foreach (Component k in t.gameObject.comps.ToArray()) Unload(k);
			if (!(g.transform.p is null)) g.transform.p.kids.Remove(g.transform);
			g.transform.p = null;
			foreach (Transform t in tree)
			{
				t.gameObject.destroyed = true;
				foreach (Component k in t.gameObject.comps) k.destroyed = true;
			}
			all.RemoveAll(x => x.destroyed);
		}

		static void Unload(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b is null) return;
			if (b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable", null, false); }
			if (b.awoken) Call(b, "OnDestroy", null, false);
			Stop(r => r.owner == (object)b);
			invokes.RemoveAll(i => i.owner == (object)b);
		}

		// ---- Instantiate ----

		// Deep copy of the object's GameObject with children and components: public and [SerializeField]
		// fields copied, references into the copied hierarchy pointed at their clones.
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			if (src is null) { Object o = original.Copy(); o.name = original.name + "(Clone)"; return o; }
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool was = building;
			building = true;
			GameObject copy = CopyTree(src, map);
			foreach (KeyValuePair<Object, Object> e in map) if (e.Key is Component && !(e.Key is Transform)) CopyFields(e.Key, e.Value, map, false);
			building = was;
			copy.name = src.name + "(Clone)";
			copy.transform.localPosition = position ?? src.transform.position;
			copy.transform.localRotation = position.HasValue ? rotation : src.transform.rotation;
			Refresh(copy);
			return original is Component ? map[original] : copy;
		}

		static GameObject CopyTree(GameObject s, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(s.name) { tag = s.tag, layer = s.layer, self = s.self };
			map[s] = g;
			map[s.transform] = g.transform;
			g.transform.localPosition = s.transform.localPosition;
			g.transform.localRotation = s.transform.localRotation;
			g.transform.localScale = s.transform.localScale;
			foreach (Component c in s.comps)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType());
				if (n is Behaviour) ((Behaviour)n).on = ((Behaviour)c).on;
				g.Attach(n);
				map[c] = n;
			}
			foreach (Transform k in s.transform.kids)
			{
				Transform kc = CopyTree(k.gameObject, map).transform;
				kc.p = g.transform;
				g.transform.kids.Add(kc);
			}
			return g;
		}

		static readonly object Skip = new object();

		static void CopyFields(object from, object to, Dictionary<Object, Object> map, bool allFields)
		{
			for (Type t = from.GetType(); t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!allFields && (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))) continue;
					object v = CopyValue(f.GetValue(from), map);
					if (v != Skip) f.SetValue(to, v);
				}
		}

		// Values Unity would not serialize (delegates, dictionaries...) keep the clone's own default.
		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null || v is string || v.GetType().IsValueType) return v;
			Object o;
			if (v is Object) return map.TryGetValue((Object)v, out o) ? o : v;
			if (v is Delegate) return Skip;
			Type t = v.GetType();
			IList l = v as IList;
			if (l != null && (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
			{
				IList n = t.IsArray ? Array.CreateInstance(t.GetElementType(), l.Count) : (IList)Activator.CreateInstance(t);
				for (int i = 0; i < l.Count; i++)
				{
					object e = CopyValue(l[i], map);
					if (e == Skip) e = null;
					if (t.IsArray) n[i] = e; else n.Add(e);
				}
				return n;
			}
			if (t.Assembly != typeof(Object).Assembly) return Skip;
			object r = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			CopyFields(v, r, map, true);
			return r;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal bool done;
		internal int frame;
		internal double until;
		internal object wait;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Progress rises over a few frames and holds at 0.9 while allowSceneActivation is false; then the
	// scene loads at the end of the frame and isDone turns true.
	public class AsyncOperation
	{
		internal string scene;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
	}

	public static class Time
	{
		internal static double t;
		public static float timeScale = 1f;
		public static int frameCount;
		public static float time { get { return (float)t; } }
		/// <summary>
		/// Always timeScale over 60, so at timeScale 0.5 a frame is about 0.0083 s and at 0 time
		/// stands still; Unity gives the measured length of the last frame, scaled.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
		/// <summary>
		/// Frame count over 60, so after 120 Steps it reads 2 however long they took, and it does
		/// not move between Steps; Unity's counts wall-clock seconds since the player started.
		/// </summary>
		public static float realtimeSinceStartup { get { return frameCount / 60f; } }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	/// <summary>
	/// Only two of Unity's languages are declared here.
	/// </summary>
	public enum SystemLanguage { Chinese = 6, English = 10 }

	public static class Application
	{
		public static int targetFrameRate = -1;
		/// <summary>
		/// Always Android here; Unity reports the platform the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static SystemLanguage systemLanguage { get { return Host.SystemLanguage; } }
		public static int loadedLevel { get { return Host.level; } }
		public static string loadedLevelName { get { return Host.levelName; } }
		// The load happens at the end of the frame.
		public static void LoadLevel(string name) { Host.pending = name; }
		/// <summary>
		/// The index counts scenes in RegisterScene order; Unity counts them in the build settings
		/// list.
		/// </summary>
		public static void LoadLevel(int index) { LoadLevel(Host.order[index]); }
		public static AsyncOperation LoadLevelAsync(string levelName) { return Host.loading = new AsyncOperation { scene = levelName }; }
		/// <summary>
		/// Only sets HasQuit; Unity closes the player, though it ignores the call in the editor.
		/// </summary>
		public static void Quit() { Host.HasQuit = true; }
	}
}
