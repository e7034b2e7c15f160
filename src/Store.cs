/*
 * Runs the out-of-game menu: it switches between the map, weapon, shop, defense and settings
 * panels, and it buys weapons, clips, medical kits and defense upgrades. ShowStore is the hub. It
 * hides every panel, refreshes the coin and medical labels through UpdateStore, then calls the
 * matching Show* method, which sets GameR's game state and fills that panel's labels. The
 * *BtnResponse methods read the shared BtnClick.btnname and spend coins through Shop.Buy or
 * through ad and payment callbacks. They then re-run the Show* method so the labels match the new
 * state. Awake restores the UI language before Start publishes the static storeScript and hides
 * the whole store.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;

public class Store : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start; ad reward callbacks use it to refresh the header labels, so it is null
	/// until this component's Start has run.
	/// </summary>
	public static Store storeScript;
	
	public GameObject storeObj;
	public GameObject map;
	public GameObject weapon;
	public GameObject sign;
	public GameObject shop;
	public GameObject defense;
	public GameObject set;
	
	public UILabel medical;
	public UILabel coins;

	public GameObject loading;

	public UILabel[] rankScores;
	public UISprite[] wps;
	
	public UILabel force;
	public UILabel frate;
	public UILabel reload;
	public UILabel clips;
	public UILabel capacity;
	
	/// <summary>
	/// Four sliders in the fixed order SetinfoSlider writes: power, fire rate, reload, capacity.
	/// </summary>
	public UISlider[] infoSlider = new UISlider[4];
	
	public UILabel wpName;
	public UILabel wpPrice;
	public UILabel clipPrice;
	
	public GameObject equipBtn;
	public GameObject equip;
	public GameObject buyClips;
	
	public UISprite selectedWp;
	
	public UILabel medicalCount;
	public UILabel medicalPrice;
	
	public UILabel defensePoint;
	
	public UILabel armorValue;
	
	public UILabel inputCoins;
	public UILabel updateToNeed;
	
	public GameObject watchAds;
	public UISlider sensitivity;
	public UILabel sensitivityV;
	
	public UISlider smoothSpeedSlider;
	public UILabel smoothSpeedLabel;
	
	
	public GameObject BigGiftPacksBtn4Obj;
	public GameObject BigGiftPacksBtn5Obj;
	
	/// <summary>
	/// Zero-based index of the weapon shown on the weapon panel; "LW" buttons set it to their
	/// number minus one, and ShowStore never resets it, so the panel reopens on the last weapon
	/// viewed.
	/// </summary>
	private int curSWp = 0;

	/// <summary>
	/// Highlight that ShowWeapon reparents under the selected weapon's entry.
	/// </summary>
	public Transform selectWpBg;


    /// <summary>
    /// Runs before Start, so the language is applied before ShowStore hides the panels. firststart
    /// is static and keeps its value across reloads of this scene within one run, so a guide flag
    /// of -1 is turned back to 0 on each load until the map guide has been shown once.
    /// </summary>
    private void Awake()
    {
        //第一次运行游戏
        if (PlayerPrefs.GetInt("isguideover", 0) == -1 && Store.firststart == true)
        {
            PlayerPrefs.SetInt("isguideover", 0);
        }

        // An empty stored value means no language was saved yet; firstsetlanguage derives one from
        // the system language and saves it, otherwise notfirstsetlanguage restores the saved one.
        if (PlayerPrefs.GetString("language", string.Empty) == string.Empty)
        {
            firstsetlanguage();
        }
        else
        {
            notfirstsetlanguage();
        }
    }

    void Start()
	{
		storeScript = this;
		// Passing false hides every panel, the store root and the background; the four guide
		// objects are switched off as well.
		ShowStore (false, GameState.NATURE);

		// Once weapon 2 or 3 is owned, the fourth gift-pack button is swapped for the fifth;
		// StoreBtnResponse opens AwardType01 for "BigGiftPacksBtn4" and AwardType02 for
		// "BigGiftPacksBtn5".
		if(GameR.weaponManager.GetWeapon(3).active || GameR.weaponManager.GetWeapon(2).active) {
			BigGiftPacksBtn4Obj.SetActive(false);
			BigGiftPacksBtn5Obj.SetActive(true);
		} else {
			BigGiftPacksBtn4Obj.SetActive(true);
			BigGiftPacksBtn5Obj.SetActive(false);
		}
	}

   
    /// <summary>
    /// Only SystemLanguage.Chinese selects items[1]; every other system language falls back to
    /// items[0]. ChangeLanguage_0 treats any popup value other than the literal "English" as
    /// Chinese, so items[0] must read "English" for the two methods to agree.
    /// </summary>
    public void firstsetlanguage()
    {
        //初始化生成语言
        if (Application.systemLanguage == SystemLanguage.Chinese)//简体中文
        {
            Language.value = Language.items[1];        
            GameR.Instance.ischineseinUI2 = true;
            GameR.Instance.ChangeLanguage(true);
            PlayerPrefs.SetString("language", "chinese");
        }
        else//默认为英语
        {
            Language.value = Language.items[0];
            GameR.Instance.ischineseinUI2 = false;
            GameR.Instance.ChangeLanguage(false);
            PlayerPrefs.SetString("language", "english");
        }
      
    }

    //不是第一次运行游戏，设置语言
    public void notfirstsetlanguage()
    {
        // Any saved value other than "chinese" restores English.
        string tmp = PlayerPrefs.GetString("language", string.Empty);
        if (tmp == "chinese")
        {
            Language.value = Language.items[1];
            GameR.Instance.ChangeLanguage(true);
            GameR.Instance.ischineseinUI2 = true;
        }
        else
        {
            Language.value = Language.items[0];
            GameR.Instance.ischineseinUI2 = false;
            GameR.Instance.ChangeLanguage(false);
        }
    }

    //change UI language;
    public void ChangeLanguage_0()
    {
        // Tagged objects are looked up at call time, so inactive ones are not found and keep their
        // old text. Each object found must carry MultipleLanguages, because GetComponent returns
        // null otherwise and the setlanguage call throws.
        GameObject[] objs = GameObject.FindGameObjectsWithTag("SetLanguage");
        // Any entry other than "English" counts as Chinese. This change is stored through
        // UnityEngine.PlayerPrefs, which Awake reads, and switches GetCharStr's texts at once.
        if (Language.value != "English")
        {
			PlayerPrefs.SetString("language", "chinese");
            GameR.Instance.ischineseinUI2 = true;
            GameR.Instance.ChangeLanguage(true);
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].GetComponent<MultipleLanguages>().setlanguage(true);
            }
        }
        else
        {
            PlayerPrefs.SetString("language", "english");
            GameR.Instance.ischineseinUI2 = false;
            GameR.Instance.ChangeLanguage(false);
            for (int i = 0; i < objs.Length; i++)
            {
                objs[i].GetComponent<MultipleLanguages>().setlanguage(false);
            }
        }
    }

    /// <summary>
    /// Called only from the DEFENSE case of ShowStore, after both buttons were hidden there.
    /// GameR.FLAG picks which of the two buttons may appear. Button 01 is then hidden again once
    /// weapon 2 or 3 is active, and button 02 once weapon 5 is active.
    /// </summary>
    private void ShowRandomBtn()
    {
        if (GameR.FLAG)
        {
            bigGiftBtn01Obj.SetActive(true);
            bigGiftBtn02Obj.SetActive(false);

            if (GameR.weaponManager.GetWeapon(3).active || GameR.weaponManager.GetWeapon(2).active)
            {
                bigGiftBtn01Obj.SetActive(false);    
            }
        }
        else
        {
            bigGiftBtn01Obj.SetActive(false);
            bigGiftBtn02Obj.SetActive(true);
            
            if (GameR.weaponManager.GetWeapon(5).active)
            {
                bigGiftBtn02Obj.SetActive(false);    
            }
        }    
    }

    public GameObject bgObj;
    public GameObject getFreeCoinsObj;
    public GameObject signBtn;

    public GameObject bigGiftBtn01Obj;
    public GameObject bigGiftBtn02Obj;

    public UILabel RemainTime;
    public GameObject CanSign;
    public UILabel NextAward;

    /// <summary>
    /// Lock covers toggled in ShowMap, with a crossed mapping: Map04Mask follows mode level 1,
    /// Map03Mask level 2 and Map02Mask level 3.
    /// </summary>
    public GameObject Map02Mask;
    public GameObject Map03Mask;
    public GameObject Map04Mask;

    public GameObject unlockedTipsObj;
    public UILabel unlockedTipsLabel;

    public GameObject unlockedTipsObj_1;
    public UILabel unlockedTipsLabel_1;
    public GameObject unlockedTipsObj_2;
    public UILabel unlockedTipsLabel_2;

    public GameObject guide;
    public GameObject guideinmap;
    public GameObject guideinlevel;
    public GameObject guideinrecommend;

    /// <summary>
    /// Its value drives ChangeLanguage_0; items[0] stands for English and items[1] for Chinese.
    /// </summary>
    public UIPopupList Language;

    public GameObject ArmorButton;
    public GameObject WeaponButton;
    public GameObject ShopButton;

    /// <summary>
    /// Player level number and experience bar, both filled in ShowMap.
    /// </summary>
    public UILabel LevelNum;
    public UISlider LevelSlider;

    void Update()
    {
        // The countdown is only refreshed while visible; SetSign makes it visible when sign-in is
        // not yet available.
        if (RemainTime.gameObject.activeInHierarchy)
        {
            RemainTime.text = Sign.GetRemainDayTime();
        }

        // Escape, which is the Android back key, shows an interstitial ad and the exit dialog in
        // the menu, in any store panel and on the level screen; every other state ignores it. All
        // three case groups do the same thing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            switch (GameR.gameState)
            {
                case GameState.MENU:
                    AdTool.ShowAdAndVideo(AdTool.AdShowType.TableScreenAd01);
                    Exit.exitScript.ShowExit(true, true);
                    break;
                case GameState.SHOP:
                case GameState.SET:
                case GameState.MAP:
                case GameState.WEAPON:
                case GameState.DEFENSE:
                    AdTool.ShowAdAndVideo(AdTool.AdShowType.TableScreenAd01);
                    Exit.exitScript.ShowExit(true, true);
                    break;
                case GameState.LEVEL:
                    AdTool.ShowAdAndVideo(AdTool.AdShowType.TableScreenAd01);
                    Exit.exitScript.ShowExit(true, true);
                    break;
            }
        }
    }

    public void UpdateStore()
	{
		// Returns early before the prop manager exists and leaves the labels as they were; every
		// purchase path calls this afterwards so the header stays in sync.
		if (GameR.propManager == null) {
			return;		
		}
		medical.text = "" + GameR.propManager.getMedical ().getCount ();
		coins.text = "" + PlayerRManager.player.coins;
	}

    /// <summary>
    /// Name of the scene last requested by loadScene: "map" followed by the map index, for example
    /// "map2".
    /// </summary>
    public static string LScene = "map";
    /// <summary>
    /// Cleared when the map guide is first shown; Awake resets the guide flag only while it is
    /// still true.
    /// </summary>
    public static bool firststart = true;

	/// <summary>
	/// Opens the sign-in dialog at most once per GameR.IsFirstStart. The flag is cleared before
	/// showing, so later returns to the map do not reopen it.
	/// </summary>
	void ShowSign()
	{
		if (GameR.IsFirstStart) {
            GameR.IsFirstStart = false;
			sign.GetComponent<Sign>().Show();
		}
	}

	/// <summary>
	/// Starts with all three indicators hidden. CanSign turns on when the player has never signed
	/// (stored -1) or when Sign.DifferDays() is positive; otherwise the countdown turns on.
	/// NextAward stays hidden in every branch. This reads PreviewLabs.PlayerPrefs, which is
	/// separate from UnityEngine.PlayerPrefs used for the language and guide flags.
	/// </summary>
	public void SetSign(){  
        
          RemainTime.gameObject.SetActive(false);
          CanSign.SetActive(false);
          NextAward.gameObject.SetActive(false);
        
          if (PreviewLabs.PlayerPrefs.GetInt("signedDayIndex", -1) == -1)//if User never signed
          {
              CanSign.SetActive(true);
          }else if (Sign.DifferDays() > 0)//can be signed
          {        
              CanSign.SetActive(true);
              NextAward.gameObject.SetActive(false);
          }
          else//next sign
          {
              RemainTime.gameObject.SetActive(true);      
          }

          //signBtn Sprite
          for (int i = 0; i < 7; i++)
          {
              signBtn.transform.FindChild("SignBtn" + (i+1)).gameObject.SetActive(false);
          }
          
          if(PreviewLabs.PlayerPrefs.GetInt("signedDayIndex", -1) == -1){
              signBtn.transform.FindChild("SignBtn1").gameObject.SetActive(true);
          }else{
              int index = PreviewLabs.PlayerPrefs.GetInt("signedDayIndex", -1);
              signBtn.transform.FindChild("SignBtn" + (index + 1)).gameObject.SetActive(true);
          }
      }

                

    //页面ui总方法
    public void ShowStore(bool bShow, GameState gameState)
	{
        // The guides always start hidden; only the MAP case can turn guide and guideinmap back on.
        guide.SetActive(false);
        guideinlevel.SetActive(false);
        guideinmap.SetActive(false);
        guideinrecommend.SetActive(false);//关闭很多不需要显示的guide

        if (bShow)
		{
			// Every panel and both random gift buttons are hidden first, so only the panel chosen
			// by gameState ends up visible; only the DEFENSE case can re-show a gift button,
			// through ShowRandomBtn.
			map.SetActive(false);
			weapon.SetActive(false);
			shop.SetActive(false);
			defense.SetActive(false);
			set.SetActive(false);

            bigGiftBtn01Obj.SetActive(false);
            bigGiftBtn02Obj.SetActive(false);

			UpdateStore ();
			// A state without a case here, such as MENU or LEVEL, shows no panel but still
			// activates storeObj and bgObj.
			switch(gameState)
			{
				case GameState.MAP:
					ShowMap(true);
                    getFreeCoinsObj.SetActive(true);
					ShowOrHideButton(true);

					// A missing key reads as 0 here, so the button shows; SetSign then reads the
					// same key with a default of -1 and shows SignBtn1. A value of 7 means all
					// seven days are signed, so the button is hidden and neither the guide nor the
					// sign dialog runs.
					int signnumtmp = PreviewLabs.PlayerPrefs.GetInt("signedDayIndex", 0);
					if (signnumtmp == 7)
					{
						signBtn.SetActive(false);
					}
					else
					{
						signBtn.SetActive(true);
						SetSign();

                        //第一次游戏
                        if (PlayerPrefs.GetInt("isguideover", 0) == 0)
                        {
                            guide.SetActive(true);
                            guideinmap.SetActive(true);
                            firststart = false;
                        }
                        else
                        {
                            ShowSign();
                        }
					}
					break;
				case GameState.WEAPON:
					ShowWeapon(true);
                    getFreeCoinsObj.SetActive(false);
					ShowOrHideButton(false);
                    signBtn.SetActive(false);
					break;
				case GameState.SHOP:
					ShowShop(true);
                    getFreeCoinsObj.SetActive(false);
					ShowOrHideButton(false);
                    signBtn.SetActive(false);
					break;
				case GameState.DEFENSE:
					ShowDefense(true);
                    getFreeCoinsObj.SetActive(true);
					ShowOrHideButton(false);
                    signBtn.SetActive(false);
                    ShowRandomBtn();
					break;
				case GameState.SET:
					// This case does not call ShowOrHideButton, so the three tab buttons keep the
					// state the previous panel left them in.
					ShowSet(true);
                    getFreeCoinsObj.SetActive(true);
                    signBtn.SetActive(false);
					break;
			} 
			
			storeObj.SetActive(true);		
		}
		else
		{
			map.SetActive(false);
			weapon.SetActive(false);
			shop.SetActive(false);
			defense.SetActive(false);
			set.SetActive(false);
			
			storeObj.SetActive(false);	
		}


        // The background follows bShow in both branches.
        bgObj.SetActive(bShow);


	}

    /// <summary>
    /// The armor, weapon and shop tab buttons are shown only on the map panel; every other panel
    /// except SET passes false.
    /// </summary>
    public void ShowOrHideButton(bool YON)
    {
        ArmorButton.SetActive(YON);
        WeaponButton.SetActive(YON);
        ShopButton.SetActive(YON);
    }
	
	/// <summary>
	/// Returns true only when one of the five tab buttons switched panels; every other name,
	/// including unknown ones, returns false.
	/// </summary>
	public bool StoreBtnResponse()
	{
		switch(BtnClick.btnname)
		{            
            //Sceen Button({商店，武器，防具，}, 礼包，免费金币，红点系统{按钮广告，签到，新玩法})
            //1.Free Coins
            case "GetFreeCoins":
				// The reward runs only inside the ad callback. It adds 500 coins, replaces the
				// popup queue with a single coin popup (type 0, amount 500) and refreshes through
				// storeScript. ShopBtnResponse's "WatchAdButton" does the same.
				AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd02, () => {
					PlayerRManager.player.setCoins(PlayerRManager.player.coins+500);
					ShowPopup.popups.Clear();
					Popups p2 = new Popups(0, 500);
					ShowPopup.popups.Add(p2);
					ShowPopup.Showpopup.showPopupList();
					storeScript.UpdateStore();
				});                
                break;            
            //4.Sences Switch
            case "TabMap":
				ShowStore(true, GameState.MAP);	
				return true;
			case "Weapon":
				ShowStore(true, GameState.WEAPON);	
				return true;
			case "Shop":
				ShowStore(true, GameState.SHOP);	
				return true;
			case "Defense":
				ShowStore(true, GameState.DEFENSE);	
				return true;
			case "Set":
				ShowStore(true, GameState.SET);		
				return true;
			case "Play":
				Recommended.instance.ShowRecommend (false);
				return false;
			case "Back":				
				// On Android at the map, Back shows the ad and the exit dialog; from any other
				// state it returns to the map panel. On other platforms Back does nothing at the
				// map.
				if(GameR.gameState == GameState.MAP && Application.platform == RuntimePlatform.Android){
					AdTool.ShowAdAndVideo(AdTool.AdShowType.TableScreenAd01);
					Exit.exitScript.ShowExit(true,true);
				}else if(GameR.gameState != GameState.MAP){
					ShowStore (true, GameState.MAP);	
				}
				return false;
            //2.5 Rate Button
            case "Rate":
                U3dCallAndroid.rateGame();
				return false;
			case "Task":
				U3dCallAndroid.showQuests (""+PlayerRManager.player.killCount);
				return false;
			case "ACHV": {
				// Sends the highest level across mode indexes 0 to 3; for levels 5, 12, 3 and 0 it
				// sends 12, and if no level is above zero it sends 0.
				int tmpLevel = 0;
				for (int i = 0; i<4; i++) {
					int level_d = GameR.modeManager.getSniperModeLevel(i);
					if (tmpLevel < level_d) {
						tmpLevel = level_d;		
					}							        
				}
				U3dCallAndroid.ShowAchievementsRequested(tmpLevel);
				}
				break;
			case "Game1": //Game1 Ad
                U3dCallAndroid.OpenDownload("com.example.game");
				break;
			case "BigGiftPacksBtn4":
                // The static BuyBigGiftPacks.position is set before ShowAward: "pos5" for the two
                // big-pack buttons and "pos2" for the random buttons.
                BuyBigGiftPacks.position = "pos5";
				BuyBigGiftPacks.instance.ShowAward (BuyBigGiftPacks.AwardType.AwardType01);
				break;
			case "BigGiftPacksBtn5":
                BuyBigGiftPacks.position = "pos5";
				BuyBigGiftPacks.instance.ShowAward (BuyBigGiftPacks.AwardType.AwardType02);
				break;
			case "randomBtn01":
                BuyBigGiftPacks.position = "pos2";
				BuyBigGiftPacks.instance.ShowAward (BuyBigGiftPacks.AwardType.AwardType01);
				break;
			case "randomBtn02":
                BuyBigGiftPacks.position = "pos2";
				BuyBigGiftPacks.instance.ShowAward (BuyBigGiftPacks.AwardType.AwardType03);
				break;
            case "unlockedSureBtn":
                // Closes all three unlock tip panels, whichever one was open.
                unlockedTipsObj.SetActive(false);
                unlockedTipsObj_1.SetActive(false);
                unlockedTipsObj_2.SetActive(false);
                break;
		}
		return false;
	}

    /// <summary>
    /// A map unlocks only when the mode level it checks is above this value; with 10, level 11
    /// unlocks and level 10 stays locked.
    /// </summary>
    public int limitLevel = 10;

	public void PLayGame()
	{
		// -1 means no level was chosen; the level then falls back to the mode level at curMapIndex
		// - 1, which turns the one-based map index from MapBtnResponse into a mode index.
		if (GangsterManagerS.curSelectLevel == -1) {
			GangsterManagerS.curSelectLevel = GameR.modeManager.getSniperModeLevel (GameR.mapManager.curMapIndex - 1);		
		}
        loading.SetActive(true);
        StartCoroutine(loadScene());
    }

	public int GetcurSWp() {
		return this.curSWp;
	}


    /// <summary>
    /// LoadLevelAsync returns an AsyncOperation that is kept in GameR.async so its progress can be
    /// read elsewhere; yielding on it waits until the load finishes. For curMapIndex 3 the scene is
    /// "map3".
    /// </summary>
    IEnumerator loadScene()
    {
        LScene = "map" + GameR.mapManager.curMapIndex;
        GameR.async = Application.LoadLevelAsync(LScene);
        yield return GameR.async;
    }

	public void ShowMap(bool bShow)
	{
        

        if (bShow)
		{
			GameR.SetGameState(GameState.MAP);
			// Each label shows one mode's level, with rankScores[i] taking mode i; rankScores[3]
			// is never shown or hidden here.
			rankScores[0].text = "" + GameR.modeManager.getSniperModeLevel(0);
			rankScores[1].text = "" + GameR.modeManager.getSniperModeLevel(1);
			rankScores[2].text = "" + GameR.modeManager.getSniperModeLevel(2);
			rankScores[3].text = "" + GameR.modeManager.getSniperModeLevel(3);

			map.SetActive(true);

            // An unlocked map hides its mask and shows its score label together with the sibling
            // named "Label"; a locked map does the reverse. Mode 1 governs Map04Mask and
            // rankScores[0], mode 2 governs Map03Mask and rankScores[1], and mode 3 governs
            // Map02Mask and rankScores[2].
            int tmplevel = GameR.modeManager.getSniperModeLevel(1);
            Map04Mask.SetActive( (tmplevel > limitLevel ? false : true) );
            rankScores[0].gameObject.SetActive((tmplevel > limitLevel ? true : false));
            rankScores[0].transform.parent.FindChild("Label").gameObject.SetActive((tmplevel > limitLevel ? true : false));

            tmplevel = GameR.modeManager.getSniperModeLevel(2);
            Map03Mask.SetActive((tmplevel > limitLevel ? false : true));
            rankScores[1].gameObject.SetActive((tmplevel > limitLevel ? true : false));
            rankScores[1].transform.parent.FindChild("Label").gameObject.SetActive((tmplevel > limitLevel ? true : false));
            tmplevel = GameR.modeManager.getSniperModeLevel(3);
            Map02Mask.SetActive((tmplevel > limitLevel ? false : true));
            rankScores[2].gameObject.SetActive((tmplevel > limitLevel ? true : false));
            rankScores[2].transform.parent.FindChild("Label").gameObject.SetActive((tmplevel > limitLevel ? true : false));

		    
            //player level
            int levelint = LevelManager.instance.getlevel();
            LevelNum.text = levelint.ToString();
            // Level 1 divides by startExperience. Levels 2 to 14 add addExperience per level, so
            // with 100 and 50 a level-3 player's experience is divided by 200. Level 15 and above
            // divide by maxExperience. The float casts keep the division from truncating.
            if (levelint ==1)
            {
                LevelSlider.value = (float)LevelManager.instance.getexperience() / (float)LevelManager.instance.startExperience;
            }
            else if (levelint < 15)
            {
                LevelSlider.value = (float)LevelManager.instance.getexperience() / (float)(LevelManager.instance.startExperience + (levelint - 1) * LevelManager.instance.addExperience);
            }
            else
            {
                LevelSlider.value = (float)LevelManager.instance.getexperience() / (float)LevelManager.instance.maxExperience;
            }
		}
		else
		{
			map.SetActive(false);	
		}
	}
	
	public void MapBtnResponse()
	{
		if(BtnClick.btnname.StartsWith("Map"))
		{
			// Digits after "Map" are parsed, so "Map3" gives 3, and a name with a non-numeric
			// suffix makes int.Parse throw. Map 4 opens level selection with no lock check.
			int index = int.Parse(BtnClick.btnname.Replace("Map", ""));
            if (index == 4)
            {
                GameR.mapManager.SetCurMapIndex(index);
                LevelS.levelScript.ShowLevelS(true);
            }
            else
            {
                
                int level = 1; string name = string.Empty;
                // Maps 1 to 3 read the mode level equal to their own number and take the English
                // name at index - 1; Chinese replaces the name with MapNameChinese[index - 1].
                switch (index)
                {
                    case 1:
                        level = GameR.modeManager.getSniperModeLevel(1);
                        name = Menu.menuScript.MapNameEnglish[0];
                        break;
                    case 2:
                        level = GameR.modeManager.getSniperModeLevel(2);
                        name = Menu.menuScript.MapNameEnglish[1];
                        break;
                    case 3:
                        level = GameR.modeManager.getSniperModeLevel(3);
                        name = Menu.menuScript.MapNameEnglish[2];
                        break;
                    default:
                        break;
                }

                if (PlayerPrefs.GetString("language", string.Empty) == "chinese")
                {
                    name = Menu.menuScript.MapNameChinese[index - 1];
                }

                // A locked map shows the "unlocked" text formatted with the map name and does not
                // change curMapIndex.
                if (level <= limitLevel)
                {
                    ShowMessage.msg.showMsg(string.Format(GameR.Instance.GetCharStr("unlocked"), name));
                }
                else
                {
                    GameR.mapManager.SetCurMapIndex(index);
                    LevelS.levelScript.ShowLevelS(true);               
                }   
            }					
		}
		else if(BtnClick.btnname.StartsWith("Rank"))
		{
			// Rank buttons are one-based: "Rank2" sends mode 1's level together with the raw
			// number 2.
			int index = int.Parse(BtnClick.btnname.Replace("Rank", ""));
			U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getSniperModeLevel(index-1),index);
		}else if(BtnClick.btnname.StartsWith("SignBtn")){
			sign.GetComponent<Sign>().Show();
		}
	}
	
	/// <summary>
	/// Fills the weapon list labels in index order and moves the highlight to the curSWp entry at
	/// local zero.
	/// </summary>
	public void ShowWeapon(bool bShow)
	{
		if (bShow) {
			GameR.SetGameState(GameState.WEAPON);
			//load selectedWp
			for (int i=0; i<wps.Length; i++) {
				wps[i].transform.FindChild("Label").GetComponent<UILabel>().text = GameR.weaponManager.GetWeapon(i).name;
				if(i == curSWp){
					selectWpBg.parent = wps[i].transform;
					selectWpBg.localPosition = Vector3.zero;
				}
			}

			WeaponR curWp = GameR.weaponManager.GetWeapon (curSWp);
			selectedWp.spriteName = curWp.spriteName;
			
			force.text = "" + curWp.attackPower;
			frate.text = "" + curWp.FRATES;
			reload.text = "" + curWp.RELOAD + "S";
			clips.text = "" + curWp.clips;
			capacity.text = "" + curWp.bulletsPerClip;
			wpName.text = "" + curWp.name;
			wpPrice.text = "" + curWp.price;
			// Shown for five clips, the count BuyClipsButton passes to Shop.Buy.
			clipPrice.text = "" + (curWp.clipPrice * 5);
			SetinfoSlider(curWp, infoSlider);
			
			//load Button
			if (GameR.weaponManager.CheckCurGunEquiped (curSWp)) {
				equip.SetActive (true);
				equipBtn.SetActive (false);
			} else {
				equip.SetActive (false);
				equipBtn.SetActive (true);
			}

			// An owned weapon hides its price and allows buying clips. An unowned weapon with
			// PurchaseId 0 or more is a real-money item: it shows "$" plus PurchasePrice and the
			// "addfree" child instead of "Gold". A negative PurchaseId shows the coin price with
			// the "Gold" icon.
			if (curWp.active) {
				wpPrice.transform.parent.gameObject.SetActive(false);
				buyClips.SetActive(true);
			} else {
                if (curWp.PurchaseId >= 0)
                {
                    wpPrice.text = "$" + curWp.PurchasePrice;
                    wpPrice.transform.parent.FindChild("Gold").gameObject.SetActive(false);
                    wpPrice.transform.parent.FindChild("addfree").gameObject.SetActive(true);
                }
                else
                {
                    wpPrice.transform.parent.FindChild("Gold").gameObject.SetActive(true);
                    wpPrice.transform.parent.FindChild("addfree").gameObject.SetActive(false);
                }

                
				wpPrice.transform.parent.gameObject.SetActive(true);
				equipBtn.SetActive(false);
				buyClips.SetActive(false);
			}
			weapon.SetActive(true);
		} else {
			weapon.SetActive(false);	
		}
	}
	
	public void WeaponBtnResponse()
	{
		if(BtnClick.btnname.StartsWith("LW"))
		{
			// "LW" buttons are one-based, so "LW2" selects weapon index 1 before the panel is
			// redrawn.
			int index = int.Parse(BtnClick.btnname.Replace("LW", ""));
			curSWp = index - 1;
			ShowWeapon(true);
		} else if ("UnlockButton".Equals(BtnClick.btnname)) {
            // A real-money weapon shows the loading overlay until one of the two payment callbacks
            // hides it. Only the success callback activates the weapon, shows a popup chosen by
            // its name, equips it and refreshes both the panel and the header.
            WeaponR curWp = GameR.weaponManager.GetWeapon(curSWp);
            if (curWp.PurchaseId >= 0)
            {
                LoadData.Instance.ShowLoadData();
                PaymentTool.PurchaseProduct(curWp.PurchaseId, "pos2", () =>
                {
                    curWp.setActive(true, false);
                    if (curWp.getName().Equals("AK47"))
                    {
                        ShowWeapoonPopup(2);
                    }
                    else if (curWp.getName().Equals("M400"))
                    {
                        ShowWeapoonPopup(5);
                    }
                    else if (curWp.getName().Equals("SL8G"))
                    {
                        ShowWeapoonPopup(3);
                    }
                    GameR.weaponManager.EquipeGun(curSWp);
                    ShowWeapon(true);
                    UpdateStore();
                    LoadData.Instance.HideLoadData();
                }, () => {
                    LoadData.Instance.HideLoadData();
                });
            }
            else
            {                
                // A result above zero counts as a purchase. A zero or lower result leaves the
                // weapon locked, but UpdateStore still runs so the coin label is current.
                int ret = Shop.Buy (1, curWp.price);
                if (ret > 0) {
                    curWp.setActive (true, false);
                    
                    if (curWp.getName ().Equals ("AWP")) {             			
                        ShowWeapoonPopup (6);
                    } else if (curWp.getName ().Equals ("AS50")) {
                        ShowWeapoonPopup (4);
                    } else if (curWp.getName ().Equals ("WA2000")) {
                        ShowWeapoonPopup (7);
                    }
                    
                    StatisticsTool.instance.consumeGoods ("Coins", curWp.price, "pos2");                
                    GameR.weaponManager.EquipeGun (curSWp);
                    ShowWeapon (true);
                }
                
                UpdateStore ();
            }
		} else if ("EquipButton".Equals(BtnClick.btnname)) {
			GameR.weaponManager.EquipeGun (curSWp);
			ShowWeapon(true);
			GameSoundResR.gameSoundRes.PlayEquip();
		} else if ("BuyClipsButton".Equals(BtnClick.btnname)) {
			WeaponR curWp = GameR.weaponManager.GetWeapon (curSWp);
			
			// Clips can only be bought for an owned weapon; otherwise a message is shown and
			// nothing is charged.
			if (!curWp.active) {
				ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
				return;		
			}
			
			int pricePerClip = curWp.getClipPrice();
			// ret is the number of clips actually bought. It is added to the clip count, and the
			// spend is recorded as ret times the clip price, so 5 clips at 20 coins record 100.
			int ret = Shop.Buy (5, pricePerClip);
			if (ret > 0) {				
				curWp.setClips (ret + curWp.clips, false);
                StatisticsTool.instance.buyGoods("Ammo", ret, "pos2");
				StatisticsTool.instance.consumeGoods ("Coins", ret * pricePerClip, "pos2");
				GameR.gameSoundRes.PlayBuyBullet();
				ShowWeapon (true);
			}
			
			UpdateStore ();
		}
	}

    /// <summary>
    /// Clears the popup queue first, so only this weapon popup (amount 0) is shown.
    /// </summary>
    public void ShowWeapoonPopup(int id)
    {
		ShowPopup.popups.Clear ();
		Popups p2 = new Popups(id, 0);
		ShowPopup.popups.Add (p2);
		ShowPopup.Showpopup.showPopupList ();
    }
	
	public void ShowShop(bool bShow)
	{
		if (bShow) {
			GameR.SetGameState(GameState.SHOP);
			shop.SetActive(true);	
		} else {
			shop.SetActive(false);
		}
	}
	
	public void ShopBtnResponse()
	{
		// "CoinsButton" does nothing here; only "WatchAdButton" grants coins.
		if ("CoinsButton".Equals (BtnClick.btnname)) {

		} else if ("WatchAdButton".Equals (BtnClick.btnname)) {
			AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd02, () => {
				PlayerRManager.player.setCoins(PlayerRManager.player.coins+500);
				ShowPopup.popups.Clear();
				Popups p2 = new Popups(0, 500);
				ShowPopup.popups.Add(p2);
				ShowPopup.Showpopup.showPopupList();
				storeScript.UpdateStore();
			});			
		}
	}
	
	public void ShowDefense(bool bShow)
	{
		if (bShow) {
			GameR.SetGameState(GameState.DEFENSE);
			// The chosen quantity is kept only as the text of medicalCount, so that label must
			// hold an integer for int.Parse.
			medicalPrice.text = "" + int.Parse (medicalCount.text) * GameR.propManager.getMedical().price;
			defensePoint.text = "" + PlayerRManager.player.deflevel;
			// With a = armorvalue times deflevel, the label shows 100a / (a + 100) to one decimal:
			// a = 50 gives 33.3%, and for positive a the value never reaches 100%.
			armorValue.text = "" + string.Format("{0:N1}", (GameR.Instance.armorvalue * PlayerRManager.player.deflevel * 100f) / (GameR.Instance.armorvalue * PlayerRManager.player.deflevel + 100)) + "%";
			// The localized template receives the next level and its coin cost; Regex.Unescape
			// then turns escape sequences in the text, such as \n, into real characters.
			updateToNeed.text = System.Text.RegularExpressions.Regex.Unescape(string.Format(GameR.Instance.GetCharStr("UpgradeToDefense"), PlayerRManager.player.deflevel + 1, NumericalZombieModeManager.needCoinsUpgrade (PlayerRManager.player.deflevel + 1)));
			
			defense.SetActive(true);	
		} else {
			defense.SetActive(false);
		}
	}
	
	public void DefenseBtnResponse()
	{
		switch (BtnClick.btnname) {
		case "Add":
			// Add has no upper cap, while Reduce stops at 1; both redraw the panel so the price
			// label follows the count.
			medicalCount.text = "" + (int.Parse (medicalCount.text) + 1);
			ShowDefense (true);
			break;
		case "Reduce":
			int count = int.Parse(medicalCount.text);
			if (count > 1)
			{
				medicalCount.text = "" + (count - 1);
				ShowDefense (true);
			}
			break;
		case "BuyM":			
			PropR medical = GameR.propManager.getMedical();
			// ret is the number of kits actually bought; it is added to the stock, shown in popup
			// type 8, and charged in the statistics as ret times the kit price.
			int ret = Shop.Buy(int.Parse (medicalCount.text), medical.price);
			if (ret > 0) {				
				medical.setCount(medical.count + ret, false);
				ShowPopup.popups.Clear();
				Popups p = new Popups(8, ret);
				ShowPopup.popups.Add (p);
				ShowPopup.Showpopup.showPopupList ();
                StatisticsTool.instance.buyGoods("Medical", ret, "pos1");
                StatisticsTool.instance.consumeGoods ("Coins", ret * medical.price, "pos1");
				ShowDefense (true);
				UpdateStore ();
			}
			break;
			
		case "Upgrade":
			// The cost is looked up for the level being bought, deflevel + 1, which is the same
			// figure ShowDefense printed in updateToNeed.
			int levelUpgradeNeedCoin = NumericalZombieModeManager.needCoinsUpgrade (PlayerRManager.player.deflevel + 1);
			int result = Shop.Buy (1, levelUpgradeNeedCoin);
			
			if (result > 0) {
				GameSoundResR.gameSoundRes.Playupgradesuccess();
				PlayerRManager.player.setDefLevel (PlayerRManager.player.deflevel + 1);
                StatisticsTool.instance.consumeGoods("Coins", levelUpgradeNeedCoin, "pos1");
				ShowDefense (true);
				UpdateStore ();
			}
			break;
		case "FreeBuyM":
			// The ad callback adds one kit and shows popup type 8 with amount 1.
			AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd05, () => {
				PropR medical1 = GameR.propManager.getMedical();
				medical1.setCount(medical1.getCount() + 1, false);
				ShowPopup.popups.Clear();
				Popups p = new Popups(8, 1);
				ShowPopup.popups.Add (p);
				ShowPopup.Showpopup.showPopupList ();
				storeScript.UpdateStore();
			});			
			break;
		}
	}
	
	public void ShowSet(bool bShow)
	{
		if (bShow) {
			GameR.SetGameState(GameState.SET);
			// The slider position is value * 0.5 - 0.1, the inverse of OnSSliderChange: a
			// sensitivity of 1.0 puts the slider at 0.4, and a slider range of 0 to 1 maps back to
			// 0.2 to 2.2. The smooth speed uses the same mapping.
			sensitivity.value = GameR.sensitivityValue * 0.5f - 0.1f;
			
			string str_resultValue = string.Format("{0:F}", GameR.sensitivityValue);
			sensitivityV.text = "" + str_resultValue;
			
			smoothSpeedSlider.value = GameR.smoothSpeed * 0.5f - 0.1f;
			string str_resultValue2 = string.Format("{0:F}", GameR.smoothSpeed);
			smoothSpeedLabel.text = ""+str_resultValue2;
			
			set.SetActive(true);	
		} else {
			set.SetActive(false);				
		}
	}
	
	public void ShowSign(bool bShow)
	{
		if (bShow) {
			
		} else {
			
		}
	}
	
	public void SetBtnResponse()
	{
	}
	
	public void OnSSliderChange()
	{
		// Inverse of the mapping in ShowSet: a slider value of 0.4 gives (0.4 + 0.1) * 2 = 1.0.
		GameR.sensitivityValue = (sensitivity.value + 0.1f) * 2f;
		sensitivityV.text = "" + GameR.sensitivityValue.ToString("0.00");
	}
	
	public void OnSSliderChange2()
	{		
		GameR.smoothSpeed = (smoothSpeedSlider.value + 0.1f) * 2f;
		smoothSpeedLabel.text = ""+GameR.smoothSpeed.ToString("0.00");
	}
	
	/// <summary>
	/// Scales each stat by a fixed divisor into slider values: power / 300, 1 / FRATES / 15, 3 / (5
	/// * RELOAD) and capacity / 60. A reload of 2 gives 0.3, and 30 bullets per clip gives 0.5.
	/// </summary>
	public void SetinfoSlider(WeaponR weapon, UISlider[] sliders){
		sliders [0].value =  weapon.attackPower / 300f;
		sliders [1].value = 1f / weapon.FRATES / 15f;
		sliders [2].value = 1f / weapon.RELOAD * 3f / 5f;
		sliders [3].value = weapon.bulletsPerClip / 60f ;
	}
}
