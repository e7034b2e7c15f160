/*
 * Drives the map-selection panel. ShowMap opens it, and MapBtnResponse routes clicks by the name
 * stored in BtnClick.btnname. ShowMapSelf sets which unlock controls are visible, then starts the
 * ShowSelectedMap coroutine. That coroutine plays a shrink, swap and refill animation in steps
 * 0.05 s apart. bChange, bOpen and bPress are shared by all of these, and bPress blocks map
 * buttons while an animation runs.
 */
using UnityEngine;
using System.Collections;

public class MapUI : MonoBehaviour
{
    public static MapUI mapScript;
    public GameObject mapUI;
    public UISprite map;
    public UILabel unLockDesc;
    public GameObject unlockAllMap;
    public GameObject unlockOneMap;
    bool bChange = false;
    bool bOpen = false;
    string mapName;
    bool bPress = false;
    float a = 0.01f;
    /// <summary>
    /// Static and one-based, so it keeps the last chosen map across panel openings; GetMapByIndex
    /// takes mapIndex - 1.
    /// </summary>
    private static int mapIndex = 1;
    private static int activeMapIndex = 1;

    // Use this for initialization
    void Start()
    {
        mapScript = this;
        mapUI.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void MapBtnResponse()
    {
        var name = BtnClick.btnname;
        if (name.EndsWith("Map"))
        {
            if (!bPress)
            {
                // A button named "3Map" gives mapIndex 3; int.Parse throws if what is left after
                // removing "Map" is not a number.
                mapIndex = int.Parse(name.Replace("Map", string.Empty));
                bChange = true;
                bPress = true;
                ShowMapSelf();
            }
        }
        else if (name.Equals("UnlockMapOne"))
        {
            GameR.mapManager.SetCurUnlockMap(GameR.mapManager.GetMapByIndex(mapIndex - 1));
        }
        else if (name.Equals("BackBtn"))
        {
            mapUI.SetActive(false);
            RecommandEquiped.recommandEquipedScript.ShowRecommandEquiped(true);
        }
    }

    public void StartGame()
    {
        UpgradeTjUI.upgradeTjUIScript.ShowUpgradeTj(true);
    }

    /// <summary>
    /// Runs one animation step, waits 0.05 s, and starts itself again while either phase is still
    /// active; the shrink adds 0.01 to a each step and the refill subtracts it.
    /// </summary>
    private IEnumerator ShowSelectedMap()
    {
        if (bChange)
        {
            map.fillAmount -= a;
            a += 0.01f;
            if (map.fillAmount < 0.02f)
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
                bPress = false;
            }
        }
        yield return new WaitForSeconds(0.05f);
        if (bChange || bOpen)
        {
            StartCoroutine(ShowSelectedMap());
        }
    }

    public void ShowMap(bool bShow)
    {
        if (bShow)
        {
            // The manager index resets to 1, but mapIndex is untouched, so ShowMapSelf shows the
            // map chosen last.
            GameR.mapManager.curMapIndex = 1;
            mapUI.SetActive(true);
            GameR.SetGameState(GameState.MAP);
            bChange = true;
            bPress = true;
            ShowMapSelf();
        }
        else
        {
            mapUI.SetActive(false);
        }
    }

    public void ShowMapSelf()
    {
        int count = 0;
        mapName = "map" + mapIndex;

        MapR mapR = null;
        // Counts active maps among indexes 0 to 4; with two or more active, the unlock-all control
        // is hidden.
        for (int i = 0; i < 5; i++)
        {
            mapR = GameR.mapManager.GetMapByIndex(i);
            if (mapR.active)
            {
                count++;
            }
        }
        if (count >= 2)
        {
            unlockAllMap.SetActive(false);
        }
        else
        {
            unlockAllMap.SetActive(true);
        }

        mapR = GameR.mapManager.GetMapByIndex(mapIndex - 1);
        // A locked map shows its unlock controls; only an active map becomes the manager's current
        // map.
        if (!mapR.active)
        {
            unLockDesc.transform.parent.gameObject.SetActive(true);
            unlockOneMap.SetActive(true);
        }
        else
        {
            unLockDesc.transform.parent.gameObject.SetActive(false);
            GameR.mapManager.SetCurMapIndex(mapIndex);
            unlockOneMap.SetActive(false);
        }


        Debug.Log("GameR.mapManager.SetCurMapIndex:" + GameR.mapManager.curMapIndex);
        StartCoroutine(ShowSelectedMap());
    }

    void OnDestroy()
    {
        mapScript = null;
        print("Map UI Destroy");
    }
}
