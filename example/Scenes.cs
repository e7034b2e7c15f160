using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scene builders: what Unity's scene files would hold, made of the game's own classes. Blank
/// placeholders stand in for the art. Register() joins them to the host in build order; tests use
/// Start / Click / Text / Shown.
/// </summary>
public static partial class Scenes
{
	static UIAtlas atlas;

	/// <summary>Counts the scenes built, so a caller can tell that a step loaded one.</summary>
	public static int Loads;

	public static void Register()
	{
		Host.RegisterScene("UI2", UI2);
		for (int i = 1; i <= 5; i++) Host.RegisterScene("map" + i, Play);
		Host.RegisterScene("Fps1", Fps1);
		Host.RegisterScene("Zombie", Zombie);
	}

	/// <summary>A fresh run (Host.Reset) that loads the scene and steps two frames.</summary>
	public static void Start(string scene)
	{
		Host.Reset();
		Register();
		Host.LoadScene(scene);
		Host.Step();
		Host.Step();
	}

	/// <summary>Taps the active button of that name or path, then steps a frame (two if it loaded a scene).</summary>
	public static void Click(string button)
	{
		Host.Click(Active(button));
		Step();
	}

	public static GameObject Active(string nameOrPath)
	{
		GameObject go = Host.Find(nameOrPath);
		if (go == null || !go.activeInHierarchy) throw new ArgumentException("no active " + nameOrPath);
		return go;
	}

	/// <summary>A frame; one more when it loaded a scene, so the new scene's Start has run.</summary>
	public static void Step()
	{
		int n = Loads;
		Host.Step();
		if (Loads != n) Host.Step();
	}

	public static string Text(string label) { return Host.Find(label).GetComponent<UILabel>().text; }

	public static bool Shown(string path) { GameObject go = Host.Find(path); return go != null && go.activeInHierarchy; }

	// ---- building blocks ----

	/// <summary>The object at "a/b/c" under parent (null: a new root), made where missing.</summary>
	static GameObject Go(GameObject parent, string path, bool active = true)
	{
		GameObject g = parent;
		foreach (string n in path.Split('/'))
		{
			Transform t = g == null ? null : g.transform.FindChild(n);
			if (t != null) { g = t.gameObject; continue; }
			GameObject c = new GameObject(n);
			if (g != null) c.transform.parent = g.transform;
			g = c;
		}
		if (!active) g.SetActive(false);
		return g;
	}

	static T Add<T>(GameObject parent, string path, bool active = true) where T : Component
	{
		GameObject g = Go(parent, path, active);
		return (T)Put(g, typeof(T));
	}

	static Component Put(GameObject g, Type t)
	{
		Component c = g.GetComponent(t) ?? g.AddComponent(t);
		if (c is UISprite) ((UISprite)c).atlas = atlas;
		return c;
	}

	static UILabel Label(GameObject parent, string path, string text)
	{
		UILabel l = Add<UILabel>(parent, path);
		l.text = text;
		return l;
	}

	/// <summary>A game button: UIButton (empty onClick) and BtnClick handing the click to the screen.</summary>
	static GameObject Btn(GameObject parent, string path, Component screen, string handler)
	{
		GameObject g = Go(parent, path);
		Put(g, typeof(UIButton));
		BtnClick b = g.AddComponent<BtnClick>();
		b.target = screen.gameObject;
		b.functionName = handler;
		return g;
	}

	static void Btns(GameObject parent, Component screen, string handler, params string[] names)
	{
		foreach (string n in names) Btn(parent, n, screen, handler);
	}

	/// <summary>An NGUI button: UIButton whose onClick calls the handler.</summary>
	static GameObject NBtn(GameObject parent, string path, EventDelegate.Callback call)
	{
		GameObject g = Go(parent, path);
		((UIButton)Put(g, typeof(UIButton))).onClick.Add(new EventDelegate(call));
		return g;
	}

	static GameObject NBtn(GameObject parent, string path, MonoBehaviour target, string method)
	{
		GameObject g = Go(parent, path);
		((UIButton)Put(g, typeof(UIButton))).onClick.Add(new EventDelegate(target, method));
		return g;
	}

	static void NBtns(GameObject parent, MonoBehaviour target, string method, params string[] names)
	{
		foreach (string n in names) NBtn(parent, n, target, method);
	}

	static UISlider Slider(GameObject parent, string path, MonoBehaviour target, string method)
	{
		UISlider s = Add<UISlider>(parent, path);
		s.onChange.Add(new EventDelegate(target, method));
		return s;
	}

	static T[] Arr<T>(GameObject parent, string prefix, int n) where T : Component
	{
		T[] a = new T[n];
		for (int i = 0; i < n; i++) a[i] = Add<T>(parent, prefix + (i + 1));
		return a;
	}

	static bool Placeable(Type t)
	{
		return t == typeof(GameObject) || t == typeof(AudioClip) || typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
			&& (!typeof(MonoBehaviour).IsAssignableFrom(t) || t.Name.StartsWith("UI") || t.Name.StartsWith("Tween"));
	}

	static object Make(Type t, string name, GameObject under)
	{
		if (t == typeof(AudioClip)) return new AudioClip(name);
		GameObject g = Go(under, name);
		if (t == typeof(GameObject)) return g;
		return t == typeof(Transform) ? g.transform : Put(g, t);
	}

	/// <summary>
	/// What a scene file gives a script: every unassigned serialized field of type GameObject,
	/// Transform, AudioClip, an engine/NGUI component, or an array of those (sized by the code's
	/// initializer, else empty) gets a blank placeholder child named after the field, under `under`
	/// (default: the script's object); `only` limits it to the fields named. The game's own screens
	/// are never made here.
	/// </summary>
	static void Fill(Component c, GameObject under = null, params string[] only)
	{
		under = under ?? c.gameObject;
		for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
			{
				if (f.IsDefined(typeof(HideInInspector), false) || only.Length > 0 && Array.IndexOf(only, f.Name) < 0) continue;
				Type ft = f.FieldType;
				object v = f.GetValue(c);
				if (ft.IsArray && Placeable(ft.GetElementType()))
				{
					Array a = (Array)v ?? Array.CreateInstance(ft.GetElementType(), 0);
					for (int i = 0; i < a.Length; i++)
						if (Null(a.GetValue(i))) a.SetValue(Make(ft.GetElementType(), f.Name + i, under), i);
					f.SetValue(c, a);
				}
				else if (Placeable(ft) && Null(v)) f.SetValue(c, Make(ft, f.Name, under));
			}
	}

	static bool Null(object v) { return v == null || v is UnityEngine.Object && !(UnityEngine.Object)v; }

	/// <summary>Blank art: an atlas prefab holding every sprite the code measures.</summary>
	static void NewAtlas()
	{
		Loads++;
		GameObject g = new GameObject("Atlas");
		atlas = g.AddComponent<UIAtlas>();
		atlas.spriteList.Add(new UISpriteData { name = "ak47_gold" });
		foreach (string n in Enum.GetNames(typeof(GUNS)))
		{
			atlas.spriteList.Add(new UISpriteData { name = n });
			atlas.spriteList.Add(new UISpriteData { name = "1" + n });
		}
		Host.MakePrefab(g);
	}

	static GameObject Prefab(string name, string tag)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		return Host.MakePrefab(g);
	}

	/// <summary>The GamePlay root prefab: kept across scenes, holding the map tiles and the decoy.</summary>
	static LoadGame GameLoader()
	{
		GameObject root = Prefab("GamePlay", "GamePlay");
		root.AddComponent<LoadLevelUnDestroy>();
		GameResR res = root.AddComponent<GameResR>();
		res.maps = new GameObject[5];
		for (int i = 0; i < 5; i++) res.maps[i] = Prefab("Map" + (i + 1), "MAP");
		res.decoy = Prefab("Decoy", "Untagged");
		res.decoy.AddComponent<Egg>();
		LoadGame lg = Add<LoadGame>(null, "LoadGame");
		lg.game = root.transform;
		return lg;
	}

	static T Screen<T>(string name) where T : MonoBehaviour { return Add<T>(null, name); }

	/// <summary>A screen object with its panel child (hidden or shown by the screen itself).</summary>
	static GameObject Panel(Component screen, string name, bool active = true) { return Go(screen.gameObject, name, active); }

	/// <summary>A screen filled with placeholders; those of the rest go under its panel field, if named.</summary>
	static T Filled<T>(string name, string panel = null) where T : MonoBehaviour
	{
		T c = Screen<T>(name);
		if (panel != null) Fill(c, null, panel);
		Fill(c, panel == null ? null : (GameObject)typeof(T).GetField(panel).GetValue(c));
		return c;
	}
}
