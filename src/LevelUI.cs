/*
 * Builds the zombie-mode level picker as a scrolling grid of pages, seven levels each, cloned from
 * a hidden template. ShowLevel(true) switches to LEVEL, rebuilds the pages with CreateMap and
 * fills them with ShowMapsInfo. ShowMapsInfo sets each slot's number, lock sprite and stars, and
 * moves the shared selected marker onto ZombieQModeManager.curSelectLevel. LevelBtnResponse stores
 * a tapped slot and refreshes, or on Back returns to the map screen. Because the selected marker
 * gets reparented into a clone, ClearMaps must move it out before the clones are destroyed.
 */
using System;
using UnityEngine;

public class LevelUI : MonoBehaviour {

    public static LevelUI levelUIScript;


    public GameObject levelUI;
    public Transform mapSprite;
    public UIGrid uiGrid;
    public static float preScrollView = -1;
    public Transform selected;



    public UIScrollView sv;
    public Transform allTran;

    /// <summary>
    /// Holds the page clones in creation order; entry i holds levels i * 7 + 1 through i * 7 + 7.
    /// </summary>
    System.Collections.ArrayList mapsArray = new System.Collections.ArrayList();

    void Start()
    {
        levelUIScript = this;
        levelUI.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
	
	}

    public void ShowLevel(bool bShow)
    {
        if (bShow)
        {
            levelUI.SetActive(true);
            GameR.SetGameState(GameState.LEVEL);
            CreateMap();

            ShowMapsInfo();
        }
        else
        {
            levelUI.SetActive(false);
        }
    }



    public void CreateMap()
    {
        ClearMaps();

        // Pages needed is zombieModeLevel / 7 rounded up. For example, 15 gives 2 plus 1 for the
        // remainder, so 3 pages; 14 gives exactly 2, and 0 gives none.
        int mapCount = GameR.modeManager.zombieModeLevel / 7;
        if (GameR.modeManager.zombieModeLevel % 7 > 0)
        {
            mapCount++;
        }
        


        Debug.Log("GameR.modeManager.zombieModeLevel:" + GameR.modeManager.zombieModeLevel);
        Debug.Log("mapCount:" + mapCount + "," + mapCount % 7);

        // The template stays hidden as the source of clones, and each clone is turned on
        // explicitly.
        mapSprite.gameObject.SetActive(false);
        for (int i = 0; i < mapCount; i++)
        {
            // Clones share the template's parent and scale, and the index in each name keeps them
            // apart.
            Transform mapObj = Instantiate(mapSprite, mapSprite.position, mapSprite.rotation) as Transform;

            mapObj.parent = mapSprite.parent;
            mapObj.localScale = mapSprite.localScale;
            mapObj.name = "" + i + "MapSprite";
            mapObj.gameObject.SetActive(true);

            mapsArray.Add(mapObj);
        }

        // Makes the grid lay out the new clones now rather than waiting for its next update.
        uiGrid.repositionNow = true;
        uiGrid.Reposition();
    }


    public void ShowMapsInfo()
    {
        for (int i = 0; i < mapsArray.Count; i++)
        {
            Transform m = (Transform)mapsArray[i];

            for (int j = 0; j < 7; j++)
            {
                // Level number of slot j on page i, e.g. page 1 slot 2 is 1 * 7 + 2 + 1 = 10.
                int l = i * 7 + j + 1;
                UILabel lNum = m.FindChild("Level" + (j + 1)).FindChild("LevelNum").GetComponent<UILabel>();
                lNum.text = "" + l;


                UISprite lSprite = m.FindChild("Level" + (j + 1)).FindChild("LevelSprite").GetComponent<UISprite>();

                if (GameR.modeManager.zombieModeLevel >= l)
                {

                    lSprite.spriteName = "LevelNormal";


                    Transform star1 = m.FindChild("Level" + (j + 1)).FindChild("StarTrough").FindChild("StarLeft");

                    Transform star2 = m.FindChild("Level" + (j + 1)).FindChild("StarTrough").FindChild("StarMid");

                    Transform star3 = m.FindChild("Level" + (j + 1)).FindChild("StarTrough").FindChild("StarRight");

                    // Stars come from the current mode and the 0-based map index; values outside 0
                    // to 3 leave the stars as they are.
                    switch (GameR.modeManager.getStars(GameR.modeManager.curMode,GameR.mapManager.curMapIndex - 1,l))
                    {
                        case 0:
                             star1.gameObject.SetActive(false);
                             star2.gameObject.SetActive(false);
                             star3.gameObject.SetActive(false);
                            break;

                        case 1:
                            star1.gameObject.SetActive(true);
                            star2.gameObject.SetActive(false);
                            star3.gameObject.SetActive(false);
                            break;
                        case 2:
                            star1.gameObject.SetActive(true);
                            star2.gameObject.SetActive(true);
                            star3.gameObject.SetActive(false);
                            break;
                        case 3:
                            star1.gameObject.SetActive(true);
                            star2.gameObject.SetActive(true);
                            star3.gameObject.SetActive(true);
                            break;
                    }
                }
                else
                {
                    // Locked slots hide the whole star trough.
                    lSprite.spriteName = "LevelLock";
                    m.FindChild("Level" + (j + 1)).FindChild("StarTrough").gameObject.SetActive(false);

                    Debug.Log("LevelLock");
                }

                // The picked slot's sprite is renamed "NULL", and the selected marker is moved
                // under it with zero offset and unit scale.
                if (ZombieQModeManager.curSelectLevel == l)
                {
                    lSprite.spriteName = "NULL";

                    selected.parent = lSprite.transform;
                    selected.localPosition = Vector3.zero;
                    selected.localScale = Vector3.one;
                }
            }
        }
    }

    public void LevelBtnResponse()
    {
        string name = BtnClick.btnname;
        if (name.Equals("LevelSprite"))
        {
            // The tapped sprite's sibling LevelNum label holds the level number written by
            // ShowMapsInfo.
            int l = int.Parse(UIButton.current.transform.parent.FindChild("LevelNum").GetComponent<UILabel>().text);

            // Locked levels are ignored; an unlocked pick refreshes the pages and opens the level
            // info panel.
            if (l <= GameR.modeManager.zombieModeLevel)
            {
                ZombieQModeManager.curSelectLevel = l;
                ShowMapsInfo();
                LevelInfoUI.levelInfoUIScript.ShowLevelInfo();
            }
        }
        else if (name.Equals("BackSprite"))
        {
            levelUI.SetActive(false);
            MapUI.mapScript.ShowMap(true);
            ClearMaps();
        }
    }

    private void ClearMaps()
    {
        // Moving the marker back under the template's parent keeps it from being destroyed along
        // with the clone it sits in.
        selected.parent = mapSprite.parent;
        for (int i = 0; i < mapsArray.Count; i++)
        {
            GameObject.DestroyObject(((Transform)mapsArray[i]).gameObject);
        }

        mapsArray.Clear();
    }
}
