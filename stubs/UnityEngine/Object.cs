// Stand-in for the Unity 4 engine (UnityEngine): Object, GameObject, Component, Behaviour, MonoBehaviour and the script attributes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string mName = "";
		public virtual string name { get { return mName; } set { mName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		// A destroyed object equals null and converts to false, as in Unity.
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (!Alive(a) && !Alive(b)); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		internal Object Copy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) { return Host.Clone(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position, rotation); }
		// Destroy happens at the end of the frame (or t seconds later); DestroyImmediate at once.
		public static void Destroy(Object obj, float t = 0f) { if (Alive(obj)) Host.later.Add(new KeyValuePair<Object, double>(obj, Time.t + t)); }
		public static void DestroyObject(Object obj, float t = 0f) { Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { Host.Kill(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			// An Object that is neither a GameObject nor a Component throws InvalidCastException
			// in this stub, unlike Unity, which accepts any Object here.
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.transform.root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool self = true, prefab, keep;
		/// <summary>
		/// Any string can be set as a tag in this stub, unlike Unity, which throws when the tag is
		/// not defined.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Host.all.Add(this);
			foreach (Type t in components) AddComponent(t);
		}

		internal void Attach(Component c) { c.go = this; comps.Add(c); }

		public bool activeSelf { get { return self; } }
		public bool activeInHierarchy { get { return self && (transform.p is null || transform.p.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (self == value) return;
			self = value;
			Host.Refresh(this);
		}
		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in transform.Subtree()) t.gameObject.self = state;
			Host.Refresh(this);
		}

		public Component GetComponent(Type type) { return comps.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() { foreach (Component c in comps) if (c is T) return (T)(object)c; return default(T); }
		public T[] GetComponents<T>() { List<T> l = new List<T>(); foreach (Component c in comps) if (c is T) l.Add((T)(object)c); return l.ToArray(); }
		// Depth first over this object and its children; inactive objects count only when asked.
		public T GetComponentInChildren<T>() { T[] a = GetComponentsInChildren<T>(); return a.Length > 0 ? a[0] : default(T); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> l = new List<T>();
			Collect(l, includeInactive);
			return l.ToArray();
		}
		void Collect<T>(List<T> l, bool inactive)
		{
			if (!inactive && !activeInHierarchy) return;
			foreach (Component c in comps) if (c is T) l.Add((T)(object)c);
			foreach (Transform t in transform.kids.ToArray()) t.gameObject.Collect(l, inactive);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			Type t = typeof(Object).Assembly.GetType(className) ?? typeof(Object).Assembly.GetType("UnityEngine." + className);
			return AddComponent(t);
		}
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (Type need in r.types) if (GetComponent(need) == null) AddComponent(need);
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is Behaviour) Host.Refresh((Behaviour)c);
			return c;
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool got = false;
			foreach (Component c in comps.ToArray()) got |= Host.Call(c, methodName, value, true);
			if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public static GameObject FindGameObjectWithTag(string tag) { GameObject[] a = FindGameObjectsWithTag(tag); return a.Length > 0 ? a[0] : null; }
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Objects().FindAll(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(methodName, value, options); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.SendMessage(methodName, null, options); }
		public Camera camera { get { return go.camera; } }
		public GUITexture guiTexture { get { return go.guiTexture; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public ParticleSystem particleSystem { get { return go.particleSystem; } }
	}

	public class Behaviour : Component
	{
		internal bool on = true, awoken, enabledCalled, started;
		public bool enabled { get { return on; } set { if (on == value) return; on = value; Host.Refresh(this); } }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Host.invokes.Add(new Host.Invocation { owner = this, name = methodName, at = Time.t + time }); }
		public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.owner == (object)this && i.name == methodName); }

		// The enumerator runs at once up to its first yield; an inactive object cannot start one.
		public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			return StartCoroutine((IEnumerator)Host.Method(GetType(), methodName, value != null ? 1 : 0).Invoke(this, value != null ? new[] { value } : null), methodName);
		}
		Coroutine StartCoroutine(IEnumerator routine, string methodName)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogWarning("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = this, routine = routine, name = methodName };
			Host.routines.Add(c);
			Host.Advance(c);
			return c;
		}
		public void StopCoroutine(string methodName) { Host.Stop(c => c.owner == (object)this && c.name == methodName); }
		public void StopAllCoroutines() { Host.Stop(c => c.owner == (object)this); }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type[] types;
		public RequireComponent(params Type[] types) { this.types = types; }
	}
}
