/*
 * Holds the map catalogue. MapManagerR builds five MapR entries in its constructor, tracks the
 * current map by 1-based index, and instantiates that map's prefab once setMapsRref has supplied
 * the prefabs. MapR carries a map's text key, price and player spawn flags. It keeps its unlocked
 * flag and per-level star ranks in PreviewLabs.PlayerPrefs under keys built from its sprite name,
 * flushing on every write.
 */
using System;
using UnityEngine;

public class MapManagerR
{
    /// <summary>
    /// Lookup table used by getZombieModeMap.
    /// </summary>
    public int[] mapMaping = { 9, 10, 7, 8, 5, 6, 11, 12, 13, 14 };

    public System.Collections.ArrayList maps = new System.Collections.ArrayList();

    private GameResR gameRes;

    /// <summary>
    /// InitMaps, run by the constructor, sets this to 1, so a new manager starts on the first map.
    /// </summary>
    private int _curMapIndex = 3;

    public MapR curUnlockMap;

    public MapManagerR()
    {
        InitMaps();
    }

    /// <summary>
    /// 1-based: map 1 is maps[0].
    /// </summary>
    public int curMapIndex { get { return _curMapIndex; } set { _curMapIndex = value; } }
    public void SetCurMapIndex(int cmi)
    {
        this.curMapIndex = cmi;
    }

    public int GetCurMapIndex()
    {
        return this.curMapIndex;
    }

    public MapR GetCurMap()
    {
        return (MapR)maps[curMapIndex - 1];
    }

    /// <summary>
    /// Takes a 0-based list index, unlike curMapIndex.
    /// </summary>
    public MapR GetMapByIndex(int index)
    {
        return (MapR)maps[index];
    }

    public void InitMaps()
    {
        MapR map = new MapR();

        map.setName("SecretDepot");
        map.setIndex(0);
        map.setPrice(20000);

        map.setSpriteName("map1");
        map.playerPosCount = 5;
        map.setActive(true);
        map.initMap();
        maps.Add(map);


        map = new MapR();
        map.setName("WildCanyon");
        map.setIndex(1);
        map.setPrice(20000);

        map.setSpriteName("map2");
        map.playerPosCount = 5;
        map.setActive(true);
        map.initMap();
        maps.Add(map);


        map = new MapR();
        map.setName("DeathBlock");
        map.setIndex(2);
        map.setPrice(20000);

        map.setSpriteName("map3");
        map.playerPosCount = 5;
        map.setActive(true);

        // Marks listed spawn slots as up; the array has five entries, one per slot counted in
        // playerPosCount.
        map.posPlayerAtUp[0] = true;
        map.initMap();
        maps.Add(map);



        map = new MapR();
        map.setName("GhostShip");
        map.setIndex(3);
        map.setPrice(21000);

        map.setSpriteName("map4");
        map.playerPosCount = 5;
        map.setActive(true);

        map.posPlayerAtUp[1] = true;
        map.posPlayerAtUp[3] = true;
        map.initMap();
        maps.Add(map);


        // The fifth map is not forced active: initMap reads its stored flag, which is false until
        // something unlocks it.
        map = new MapR();
        map.setName("map5");
        map.setIndex(4);

        map.setPrice(22000);
        map.setSpriteName("map3t");

        map.initMap();
        maps.Add(map);

        curMapIndex = 1;

    }

    public void CreateMap()
    {
        // Needs the prefab from setMapsRref; the clone is combined for static batching.
        GameObject createMap = UnityEngine.Object.Instantiate(((MapR)maps[curMapIndex - 1]).getPref()) as GameObject;
        Debug.Log(createMap.name);
        StaticBatchingUtility.Combine(createMap);
    }

    public void ClearAllMaps()
    {

        // Removes every GameObject tagged MAP, not only those made by CreateMap.
        GameObject[] objs = GameObject.FindGameObjectsWithTag("MAP");
        foreach (GameObject go in objs)
        {
            GameObject.Destroy(go.gameObject);
        }
    }

    public void SetCurUnlockMap(MapR map)
    {
        this.curUnlockMap = map;
    }

    public void UnlockAllMaps()
    {
        for (int i = 0; i < maps.Count; i++)
        {
            ((MapR)maps[i]).setActive(true);
        }
    }

    /// <summary>
    /// Prefabs are matched by position, so mapsO must be ordered like maps and be no longer than
    /// it.
    /// </summary>
    public void setMapsRref(GameObject[] mapsO)
    {
        for (int i = 0; i < mapsO.Length; i++)
        {
            ((MapR)maps[i]).setPref(mapsO[i]);
        }
    }

    public int getZombieModeMap(int level)
    {
        // level must be 1 or more, and levels cycle every ten: level 12 gives index 1, table value
        // 10, map 11. For 0 or below the C# remainder is negative and indexing fails.
        int id = (level - 1) % 10;
        return mapMaping[id] + 1;
    }
}
public class MapR : UnityEngine.Object
{
    public const string MapLv = "M.lv";
    public const string MapActive = "M.active";
    public const string MapRank = "M.rank";
    public string name;
    public string spriteName;
    public int index;
    public int price;
    public int playerPosCount;
    public bool[] posPlayerAtUp = new bool[5];
    public bool active;
    public GameObject pref;

    /// <summary>
    /// name is a text key; the shown string comes from GameR.Instance.GetCharStr, and the
    /// description uses the key plus "Desc".
    /// </summary>
    public string getName()
    {
        return GameR.Instance.GetCharStr(name);
    }
    public string getDesc()
    {
        return GameR.Instance.GetCharStr(name + "Desc");
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public string getSpriteName()
    {
        return spriteName;
    }

    public void setSpriteName(string spriteName)
    {
        this.spriteName = spriteName;
    }

    public int getIndex()
    {
        return index;
    }

    public void setIndex(int index)
    {
        this.index = index;
    }

    public int getPrice()
    {
        return price;
    }

    public void setPrice(int price)
    {
        this.price = price;
    }

    public bool isActive()
    {
        return active;
    }

    /// <summary>
    /// Writes and flushes the stored flag at once, so the first four maps are saved as unlocked
    /// each time a manager is built.
    /// </summary>
    public void setActive(bool active)
    {
        this.active = active;
        PreviewLabs.PlayerPrefs.SetBool(MapActive + spriteName, active);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public GameObject getPref()
    {
        return pref;
    }

    public void setPref(GameObject go)
    {
        pref = go;
    }

    /// <summary>
    /// The key is "M.rank" + sprite name + level, e.g. map2 level 3 gives "M.rankmap23"; getMapRank
    /// returns 0 when unset.
    /// </summary>
    public void setMapRank(int level, int stars)
    {
        PreviewLabs.PlayerPrefs.SetInt(MapRank + spriteName + level, stars);
        PreviewLabs.PlayerPrefs.Flush();
    }

    public int getMapRank(int level)
    {
        return PreviewLabs.PlayerPrefs.GetInt(MapRank + spriteName + level, 0);
    }

    /// <summary>
    /// Reads back the flag stored under the sprite name, so setSpriteName must come first; an unset
    /// flag means locked.
    /// </summary>
    public void initMap()
    {
        active = PreviewLabs.PlayerPrefs.GetBool(MapActive + spriteName, false);
    }
}
