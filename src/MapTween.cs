/*
 * Animates a map sprite swap. A MapChangeN call stores the target sprite name and starts the
 * shrink phase. Update then lowers fillAmount by a step that grows each frame until it is almost
 * empty, swaps the sprite, and raises fillAmount by a shrinking step. bPress ignores new requests
 * until the refill ends.
 */
using UnityEngine;

public class MapTween : MonoBehaviour
{
	public UISprite map;
	bool bChange = false;
	bool bOpen = false;
	string mapName;
	bool bPress = true;
	float a = 0.01f;
	
	void Start()
	{
	}
	
	
	void Update()
	{
		if (bChange)
		{
			// With a starting at 0.01, fillAmount goes 1 → 0.99 → 0.97 → 0.94, so the shrink
			// speeds up.
			map.fillAmount -= a;
			a += 0.01f;
			if (map.fillAmount < 0.01f)
			{
				map.spriteName = mapName;
				bChange = false;
				bOpen = true;
			}
		}
		
		if (bOpen)
		{
			map.fillAmount += a;
			a -= 0.01f;
			if (map.fillAmount == 1)
			{
				bOpen = false;
				bPress = true;
			}
		}
	}
	
	public void MapChange1()
	{
		if (bPress)
		{
			a = 0.01f;
			bChange = true;
			mapName = "map1";
			bPress = false;
		}
	}
	
	public void MapChange2()
	{
		if (bPress)
		{
			a = 0.01f;
			bChange = true;
			mapName = "map2";
			bPress = false;
		}
	}
	
	public void MapChange3()
	{
		if (bPress)
		{
			a = 0.01f;
			bChange = true;
			mapName = "map3";
			bPress = false;
		}
	}
	
	public void MapChange4()
	{
		if (bPress)
		{
			a = 0.01f;
			bChange = true;
			mapName = "map4";
			bPress = false;
		}
	}
	
	public void MapChange5()
	{
		if (bPress)
		{
			a = 0.01f;
			bChange = true;
			mapName = "map5";
			bPress = false;
		}
	}
}
