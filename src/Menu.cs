/*
 * Main menu controller. Start registers the static instance. On the first load it hides the menu
 * and shows the loading screen. On later loads it opens the store in map state, schedules a gift
 * offer and shows tips for newly unlocked maps. MenuBtnResponse switches on the clicked button's
 * name. From there it starts play, opens the store or settings, opens exit dialogs, shows ads or
 * shows gift packs.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
    public static Menu menuScript;
    public GameObject menuObj;
    public static bool bStarted = false;
    public GameObject BigGiftPacksBtn8;
    public GameObject BigGiftPacksBtn4;
    /// <summary>
    /// Entries 0 to 2 name maps 1 to 3; the Chinese array is used when the "language" PlayerPrefs
    /// value equals "chinese", otherwise the English one.
    /// </summary>
    public string[] MapNameChinese = new string[4];
    public string[] MapNameEnglish = new string[4];

    /// <summary>
    /// 开始
    /// </summary>
    void Start()
    {
        menuScript = this;
        // ShowMenu(true) sets the game state to MENU first; both branches below then hide the menu
        // object again.
        ShowMenu(true);
        if (bStarted)
        {
            ShowMenu(false);
            if (Random.Range(0, 2) == 0)
            {
                Store.storeScript.ShowStore(true, GameState.MAP);
            }
            else
            {
                Store.storeScript.ShowStore(true, GameState.MAP);
            }
            // Invoke calls ShowGift by name 0.1 s later, so renaming that method silently stops
            // the gift offer.
            Invoke("ShowGift", 0.1f);
            ShowUnlockedTips();
        }
        else
        {
            ShowMenu(false);
            Loading.loadScript.ShowLoading(true);
        }
        // bStarted is static, so it stays true for later loads of this scene in the same session,
        // which selects the store branch above.
        bStarted = true;
    }

    /// <summary>
    /// 显示新解锁的地图信息
    /// </summary>
    private void ShowUnlockedTips()
    {
        string mapName = string.Empty;
        // Each block checks one map, in the order 3, 2, 1. If its sniper mode level exceeds the
        // store's limitLevel and the saved "unlockedmapN" flag is not set, it plays that map's
        // unlock sound and saves the flag so the tip appears only once. It then fills the matching
        // tip label with the "canunlocked" format string and the map name.
        int level = GameR.modeManager.getSniperModeLevel(3);
        if (level > Store.storeScript.limitLevel)
        {
            if (!PreviewLabs.PlayerPrefs.GetBool("unlockedmap3", false))
            {
                GameSoundResR.gameSoundRes.Playunlock_3();
                PreviewLabs.PlayerPrefs.SetBool("unlockedmap3", true);
                Store.storeScript.unlockedTipsObj_2.SetActive(true);
                if (UnityEngine.PlayerPrefs.GetString("language", string.Empty) == "chinese")
                {
                    mapName = MapNameChinese[2];
                }
                else
                {
                    mapName = MapNameEnglish[2];
                }
                Store.storeScript.unlockedTipsLabel_2.text = string.Format(GameR.Instance.GetCharStr("canunlocked"), mapName);
            }
        }

        level = GameR.modeManager.getSniperModeLevel(2);
        if (level > Store.storeScript.limitLevel)
        {
            if (!PreviewLabs.PlayerPrefs.GetBool("unlockedmap2", false))
            {
                GameSoundResR.gameSoundRes.Playunlock_2();
                PreviewLabs.PlayerPrefs.SetBool("unlockedmap2", true);
                // Map 2 uses tip object _1 and map 3 uses _2, while map 1 uses the unsuffixed
                // object below.
                Store.storeScript.unlockedTipsObj_1.SetActive(true);
                if (UnityEngine.PlayerPrefs.GetString("language", string.Empty) == "chinese")
                {
                    mapName = MapNameChinese[1];
                }
                else
                {
                    mapName = MapNameEnglish[1];
                }
                Store.storeScript.unlockedTipsLabel_1.text = string.Format(GameR.Instance.GetCharStr("canunlocked"), mapName);
            }
        }

        level = GameR.modeManager.getSniperModeLevel(1);
        if (level > Store.storeScript.limitLevel)
        {
            if (!PreviewLabs.PlayerPrefs.GetBool("unlockedmap1", false))
            {
                GameSoundResR.gameSoundRes.Playunlock_1();
                PreviewLabs.PlayerPrefs.SetBool("unlockedmap1", true);
                Store.storeScript.unlockedTipsObj.SetActive(true);
                if (UnityEngine.PlayerPrefs.GetString("language", string.Empty) == "chinese")
                {
                    mapName = MapNameChinese[0];
                }
                else
                {
                    mapName = MapNameEnglish[0];
                }
                Store.storeScript.unlockedTipsLabel.text = string.Format(GameR.Instance.GetCharStr("canunlocked"), mapName);
            }
        }
    }

    /// <summary>
    /// 显示新礼包
    /// </summary>
    private void ShowGift()
    {
        // Half the time it tries the first award, skipped when weapon 3 or weapon 2 is active.
        // Otherwise it shows the third award only when weapon 5 is not active. Position "pos7" is
        // set before ShowAward.
        if (Random.Range(0, 2) == 0)
        {
            if (GameR.weaponManager.GetWeapon(3).active ||
                    GameR.weaponManager.GetWeapon(2).active)
            {
                return;
            }

            BuyBigGiftPacks.position = "pos7";
            BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType01);
        }
        else
        {
            if (!GameR.weaponManager.GetWeapon(5).active)
            {
                BuyBigGiftPacks.position = "pos7";
                BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType03);
            }
        }
    }

    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
    }
    /// <summary>
    /// 显示菜单
    /// </summary>
    /// <param name="bShow"></param>
    public void ShowMenu(bool bShow)
    {
        if (bShow)
        {
            GameR.SetGameState(GameState.MENU);
            menuObj.SetActive(true);
        }
        else
        {
            menuObj.SetActive(false);
        }
        // Both gift pack buttons are hidden whether the menu is shown or hidden.
        BigGiftPacksBtn8.SetActive(false);
        BigGiftPacksBtn4.SetActive(false);
    }
    /// <summary>
    /// 退出对话框
    /// </summary>
    public void DelayOpenExitDialog()
    {
        U3dCallAndroid.OpenExitDialog();
    }
    /// <summary>
    /// 响应菜单里的按钮事件
    /// </summary>
    public void MenuBtnResponse()
    {
        var name = BtnClick.btnname;
        switch (name)
        {
            //开始游戏
            case "Play":
                ShowMenu(false);
                // The flag defaults to true, so the first Play press only clears it and shows no
                // ad; every later press shows the table-screen ad before the store opens.
                bool isFirstAd = PreviewLabs.PlayerPrefs.GetBool("isFirstAd", true);
                if (isFirstAd)
                {
                    PreviewLabs.PlayerPrefs.SetBool("isFirstAd", false);
                }
                else
                {
                    // The store opens in map state after this, whichever branch ran.
                    AdTool.ShowAdAndVideo(AdTool.AdShowType.TableScreenAd05, null, null);
                }
                Store.storeScript.ShowStore(true, GameState.MAP);
                break;
            //给游戏评分
            case "Rate":
                U3dCallAndroid.rateGame();
                break;
            //下载游戏
            case "Game1":
                U3dCallAndroid.OpenDownload("com.example.moregame");
                break;
            case "Game2":
                break;
            //分享游戏
            case "Share":
                U3dCallAndroid.ShareOther();
                break;
            //设置游戏
            case "Set":
                ShowMenu(false);
                Store.storeScript.ShowStore(true, GameState.SET);
                break;
            //首页退出按钮
            case "Exit":
                Exit.exitScript.ShowExit(true, true);
                break;
            //更多功能
            case "More":
                Exit.exitScript.ShowExit(true, false);
                break;
            //开启免费硬币视频广告
            case "GetFreeCoins":
                // The first delegate is handed to AdTool for the video ad. When run, it adds 500
                // coins and replaces the whole popup queue with a single coin popup. It then shows
                // that popup and refreshes the store display.
                AdTool.ShowAdAndVideo(
                    AdTool.AdShowType.VideoAd01,
                    delegate
                    {
                        PlayerRManager.player.setCoins(PlayerRManager.player.coins + 500);
                        ShowPopup.popups.Clear();
                        Popups pop = new Popups(0, 500);
                        ShowPopup.popups.Add(pop);
                        ShowPopup.Showpopup.showPopupList();
                        Store.storeScript.UpdateStore();
                    },
                    null
                    );
                break;
            case "BigGiftPacksBtn8":
                BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType03);
                // Here the position is assigned after ShowAward is called.
                BuyBigGiftPacks.position = "pos2";
                break;
            case "BigGiftPacksBtn4":
                BuyBigGiftPacks.instance.ShowAward(BuyBigGiftPacks.AwardType.AwardType01);
                BuyBigGiftPacks.position = "pos2";
                break;
            case "SignBtn":
                break;
        }
    }
}
