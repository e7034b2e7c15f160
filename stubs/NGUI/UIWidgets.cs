// Stand-in for NGUI 3.x (outside code): widgets, sprites and the atlas, kept as plain data.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;
	public Vector2 localSize { get { return new Vector2(width, height); } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;
	float mFill = 1f;
	public float fillAmount { get { return mFill; } set { mFill = Mathf.Clamp01(value); } }
}

public class UISpriteData
{
	public string name;
	public int width = 100;
	public int height = 100;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
	public UISpriteData GetSprite(string name) { return spriteList.Find(s => s.name == name); }
}

public class UIPanel : MonoBehaviour
{
	public Vector4 clipRange;
}

public class UIScrollView : MonoBehaviour { }

public class UICamera : MonoBehaviour { }

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine;
	public bool repositionNow;

	void Update()
	{
		// Layout happens only when repositionNow is set or Reposition is called; NGUI's UIGrid
		// also lays out its children once in Start.
		if (repositionNow) { repositionNow = false; Reposition(); }
	}

	// Lays the active children out in child order: left to right, wrapping after maxPerLine.
	public void Reposition()
	{
		int n = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			int x = maxPerLine > 0 ? n % maxPerLine : n, y = maxPerLine > 0 ? n / maxPerLine : 0;
			t.localPosition = new Vector3(x * cellWidth, -y * cellHeight, t.localPosition.z);
			n++;
		}
	}
}
