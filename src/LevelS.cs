/*
 * Drives the sniper-mode level picker for the current map, shown as pages of twelve numbered
 * buttons. ShowLevelS(true) hides the store panels, saves the game state to return to, and
 * switches to LEVEL. It then fills in the map name and description and opens the page holding the
 * highest unlocked level before painting it with ShowLevel. LevelBtnResponse reads the pressed
 * button's name from BtnClick.btnname and pages, picks a level, goes back to the store, or starts
 * an async load of the map's scene. Start registers the static instance and hides the panel, so
 * other scripts must not call in before then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelS : MonoBehaviour {

    public static LevelS levelScript;

    /// <summary>
    /// Buttons per page; ShowLevel expects children named Level1 up to Level plus this count under
    /// level.
    /// </summary>
    private int levelCount = 12;
    public GameObject levelObj;

    private int selectedLevel = 1;
    /// <summary>
    /// Level highlighted in the last ShowLevel pass and handed to GangsterManagerS; it stays -1
    /// until the panel is first shown.
    /// </summary>
    public static int curSelectLevel = -1;
    /// <summary>
    /// Scene name last passed to the async load, built as "map" plus the 1-based map index.
    /// </summary>
    public static string LScene = "map";

    void Start()
    {
        levelScript = this;
        ShowLevelS(false);
    }

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// State that was active before the panel opened; Back hands it back to the store.
    /// </summary>
    public GameState preState;

    public void ShowLevelS(bool bShow)
    {
        if (bShow)
        {

            // First-run guide: while isguideover is still 0, the map guide is swapped for the
            // level guide.
            if (PlayerPrefs.GetInt("isguideover", 0) == 0)
            {

                Store.storeScript.guideinmap.SetActive(false);
                Store.storeScript.guideinlevel.SetActive(true);
            }

            Store.storeScript.ShowOrHideButton(false);
            Store.storeScript.bigGiftBtn01Obj.SetActive(false);
            Store.storeScript.bigGiftBtn02Obj.SetActive(false);
            Store.storeScript.signBtn.SetActive(false);
            loading.SetActive(false);
			Store.storeScript.ShowWeapon(false);
			Store.storeScript.ShowMap(false);
			Store.storeScript.ShowShop(false);
			Store.storeScript.ShowDefense(false);
			Store.storeScript.ShowSet(false);

            preState = GameR.gameState;
            GameR.SetGameState(GameState.LEVEL);
            // curMapIndex is 1-based while GetMapByIndex takes a 0-based list index, hence the -1.
            mapName.text = "" + GameR.mapManager.GetMapByIndex(GameR.mapManager.curMapIndex - 1).getName();
            mapName_2.text = mapName.text;
            mapDesc.text = GameR.mapManager.GetMapByIndex(GameR.mapManager.curMapIndex - 1).getDesc();
            int sniperModelevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1);

            // Picks the page holding the highest unlocked level, and an exact multiple stays on
            // the earlier page. For example, 24 gives 24 / 12 = 2, then 1, showing levels 13 to
            // 24. A value of 25 gives page 2 (levels 25 to 36), and 0 gives page 0.
            this.curPage = sniperModelevel / levelCount;
            if (sniperModelevel > 0 && sniperModelevel % levelCount == 0)
            {
                this.curPage --;
            }
            map.spriteName = "map" + GameR.mapManager.curMapIndex;

            // Passing false resets the highlight to the highest unlocked level.
            ShowLevel(false);

            levelObj.SetActive(true);

        }
        else
        {
            levelObj.SetActive(false);
        }
    }
    private int curPage;
    public UISprite map;

    public GameObject BigGiftPacksBtn8;
    public GameObject loading;
    public UILabel mapName;
    public UILabel mapName_2;
    public UILabel mapDesc;
    public Transform level;
    public void LevelBtnResponse()
    {
        if ("Pre".Equals(BtnClick.btnname))
        {
            if (curPage > 0)
            {
                curPage--;
                ShowLevel(true);
            }
        }
        else if ("Next".Equals(BtnClick.btnname))
        {
            curPage++;
            ShowLevel(true);
        }
        else if (BtnClick.btnname.StartsWith("Level"))
        {
            // Button numbers are per page, so Level3 on page 1 means level 3 + 12 = 15; only
            // unlocked levels are accepted.
            int level = int.Parse(BtnClick.btnname.Replace("Level", "")) + levelCount * curPage;
            int sniperLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1);
            if (level <= sniperLevel)
            {
                selectedLevel = level;

                ShowLevel(true);
                // ShowLevel has just copied selectedLevel into curSelectLevel, so this must come
                // after it.
                GangsterManagerS.curSelectLevel = curSelectLevel;

                Recommended.instance.ShowRecommend(false);

            }
        }
        else if ("Back".Equals(BtnClick.btnname))
        {
            ShowLevelS(false);
            Store.storeScript.ShowStore(true, preState);

        }
        else if ("Play".Equals(BtnClick.btnname))
        {
            GangsterManagerS.curSelectLevel = curSelectLevel;

            loading.SetActive(true);

            StartCoroutine(loadScene());
        }
        else if ("BigGiftPacksBtn8".Equals(BtnClick.btnname))
        {
            BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType03);
        }
        else if (Store.storeScript.StoreBtnResponse())
        {
            ShowLevelS(false);
        }
    }


    IEnumerator loadScene()
    {
		LScene= "map" + GameR.mapManager.curMapIndex;
        // The operation is kept in GameR.async, and the coroutine ends when the load finishes.
        GameR.async = Application.LoadLevelAsync(LScene);
        yield return GameR.async;
    }

    private void ShowLevel(bool bSelectedLevel)
    {

        for (int i = 0; i < levelCount; i++)
        {
            // Global level number of slot i, e.g. page 2 slot 0 is 2 * 12 + 0 + 1 = 25.
            int l = curPage * levelCount + i + 1;

            UILabel text = level.FindChild("Level" + (i + 1)).FindChild("Label").GetComponent<UILabel>();
            text.text = "" + l;
            UISprite levelSprite = level.FindChild("Level" + (i + 1)).GetComponent<UISprite>();

            int sniperLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1);

            text.gameObject.SetActive(true);

            // Unlocked slots get box5 and locked ones get 6; the selected slot is then overridden
            // to box6.
            if (sniperLevel >= l)
            {
                levelSprite.spriteName = "box5";
            }
            else
            {
                levelSprite.spriteName = "6";
            }


            // With no explicit pick, the highlight falls on the highest unlocked level, which
            // page turns then keep as the pick.
            if (!bSelectedLevel)
            {
                curSelectLevel = selectedLevel = sniperLevel;
            }
            else
            {
                curSelectLevel = selectedLevel;
            }
            if (curSelectLevel == l)
            {
                levelSprite.spriteName = "box6";
            }
        }

        
        // The gift button stays visible while weapon 5 is not active.
        BigGiftPacksBtn8.SetActive(GameR.weaponManager.GetWeapon(5).active == false);
    }

}
