using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// What the screen shows, read off the scene: active objects with their label text, sprite name and
/// slider value. Diff() prints what changed since the last snapshot; Show() prints everything active.
/// </summary>
public class ScreenPrinter
{
	class Entry { public string path, content; public bool active; }

	Dictionary<GameObject, Entry> last = new Dictionary<GameObject, Entry>(ReferenceEqualityComparer.Instance);
	List<GameObject> order = new List<GameObject>();

	public static string Path(Transform t)
	{
		return t.parent is null ? t.name : Path(t.parent) + "/" + t.name;
	}

	public static string Content(GameObject go)
	{
		string s = "";
		UILabel l = go.GetComponent<UILabel>();
		if (l != null) s += " \"" + l.text + "\"";
		UISprite sp = go.GetComponent<UISprite>();
		if (sp != null && !string.IsNullOrEmpty(sp.spriteName)) s += " sprite=" + sp.spriteName + (sp.fillAmount < 1f ? " fill=" + sp.fillAmount.ToString("0.00") : "");
		UISlider sl = go.GetComponent<UISlider>();
		if (sl != null) s += " value=" + sl.value.ToString("0.00");
		UIButton b = go.GetComponent<UIButton>();
		if (b != null) s += b.isEnabled ? " [button]" : " [button, disabled]";
		UIPopupList p = go.GetComponent<UIPopupList>();
		if (p != null) s += " selected=" + p.value;
		return s;
	}

	Dictionary<GameObject, Entry> Snap(out List<GameObject> objs)
	{
		objs = Host.Objects();
		var d = new Dictionary<GameObject, Entry>(ReferenceEqualityComparer.Instance);
		foreach (GameObject go in objs)
			d[go] = new Entry { path = Path(go.transform), active = go.activeInHierarchy, content = go.activeInHierarchy ? Content(go) : "" };
		return d;
	}

	/// <summary>Prints every active object (path and content) and takes the snapshot.</summary>
	public void Show(TextWriter w)
	{
		last = Snap(out order);
		foreach (GameObject go in order)
			if (last[go].active) w.WriteLine("  " + last[go].path + last[go].content);
	}

	/// <summary>
	/// Prints "+ path" for the top of each newly shown subtree, "- path" for the top of each hidden
	/// (or destroyed) one, and "  path content" / "~ path content" for widgets newly shown / changed.
	/// </summary>
	public void Diff(TextWriter w)
	{
		List<GameObject> objs;
		var now = Snap(out objs);
		foreach (GameObject go in order)
		{
			Entry o = last[go], n;
			bool gone = !now.TryGetValue(go, out n) || !n.active;
			Transform p = go.transform.parent; bool root = p is null;
			if (o.active && gone && !(!root && last.ContainsKey(p.gameObject) && last[p.gameObject].active
				&& (!now.ContainsKey(p.gameObject) || !now[p.gameObject].active)))
				w.WriteLine("- " + o.path);
		}
		foreach (GameObject go in objs)
		{
			Entry n = now[go], o;
			if (!n.active) continue;
			bool was = last.TryGetValue(go, out o) && o.active;
			Transform p = go.transform.parent; bool root = p is null;
			if (!was && (root || (last.ContainsKey(p.gameObject) && last[p.gameObject].active)))
				w.WriteLine("+ " + n.path + n.content);
			else if (!was && n.content != "") w.WriteLine("  " + n.path + n.content);
			else if (was && o.content != n.content) w.WriteLine("~ " + n.path + n.content);
		}
		last = now;
		order = objs;
	}
}
