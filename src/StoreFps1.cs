/*
 * Runs the store menu screen: NGUI button clicks come into OnClick, which dispatches on the
 * clicked object's name to buy, equip, select or navigate. Each Show method sets GameR.gameState,
 * turns on the store root and one panel (weapon, shop, level/map, settings or ranking), and
 * highlights a tab through ShowSelectedTab. Weapon, clip, map and defence purchases go through
 * Shop.Buy and redraw the visible panel only when it reports a positive count. Starting play
 * either opens the level info panel (hostage rescue) or starts an async scene load with activation
 * held back; OnGUI then tracks progress while the state is PROGRESS and CompleteSlider releases
 * the scene. Start must run first, because it caches the weapon sprite scale and publishes the
 * instance in storeScript.
 */
using UnityEngine;
using System.Collections;

public class StoreFps1 : MonoBehaviour {
	/// <summary>
	/// Set in Start, so other scripts reach this screen through the static field only after Start
	/// has run.
	/// </summary>
	public static StoreFps1 storeScript;
	/// <summary>
	/// Scene name used by loadScene, rebuilt there as "map" plus the current map index.
	/// </summary>
	public static string LScene="map";
	public GameObject storeFps1;
	public GameObject wpFps1;
	public GameObject shopFps1;
	public GameObject setFps1;
	public GameObject mapFps1;
	public GameObject rankFps1;
	public Transform wpBtn;
	public Transform shopBtn;
	public Transform setBtn;
	public Transform mapBtn;
	public Transform rankBtn;
	/// <summary>
	/// Tab highlights by index, as the Show methods use them: 0 level/map, 1 weapons, 2 shop, 3
	/// ranking, 4 settings.
	/// </summary>
	public Transform[] selectedTab;
	public UILabel coins;
	public Transform[] maps;
	public Transform[] selectModes;
	public Transform[] modes;
	public UILabel wpName;
	public UISprite weapon;
	public UILabel power;
	public UILabel frate;
	public UILabel price;
	public GameObject buyBtn;
	public GameObject buyClipBtn;
	public UILabel clipPrice;
	public GameObject equipBtn;
	public GameObject equip;
	public UILabel clips;
	public Transform[] wpList;
	/// <summary>
	/// Ratio of the weapon widget's size to the atlas size of sprite "1AK47", so every weapon
	/// sprite is drawn at that same scale.
	/// </summary>
	private float wpScaleX;
	private float wpScaleY;
	public UISlider smoothSpeedSlider;
	public UILabel smoothSpeedLabel;
	public UISlider sensitivity;
	public UILabel sensitivityValue;
	public UILabel defense;
	public UILabel input;
	
	public UILabel[] levelModes;
	public UILabel[] customModes;
	public UILabel[] hostageModes;
	
	public GameObject wVFreeCoinsBtn;
	
	/// <summary>
	/// Zero-based index into the weapon manager of the weapon shown in the detail panel.
	/// </summary>
	private int curWp;
	public Transform level;
	public Transform lr;
	public Transform gangsterAndAiSet;
	public UILabel modeDesc;
	/// <summary>
	/// Zero-based page of the level grid; each page holds levelCount levels.
	/// </summary>
	private int curPage;
	/// <summary>
	/// Number of level buttons per page, named Level1 to Level9 in the hierarchy.
	/// </summary>
	private int levelCount=9;
	/// <summary>
	/// Local copy of the selected level, kept in step with the mode managers' static selection in
	/// ShowMapsInfo.
	/// </summary>
	private int curSelectLevel=1;
	
	public UILabel eCount;
	public UISlider eAiSlider;
	
	
	// progress UI
	public UISlider slider;
	
	void Start () 
	{
		// Example: a widget 200 wide over an atlas sprite 100 wide gives wpScaleX 2, so a 150-wide
		// weapon sprite is later sized 300 in ShowWp.
		wpScaleX=weapon.localSize.x / weapon.atlas.GetSprite("1AK47").width;
		wpScaleY=weapon.localSize.y / weapon.atlas.GetSprite("1AK47").height;
		storeScript=this;
		// All panels stay hidden until a Show method is called, for example from the main menu.
		HideAll();
	}

	void Update ()
	{
	
	}

	public void updateStoreFps1()
	{
		coins.text=""+PlayerRManager.player.coins;
	}
	public void OnClick()
	{
		// Cleared by the buy and equip branches, which play their own sound; any early return also
		// skips the click sound.
		bool bPlayPressSound=true;
		
		// Clicks are ignored while a scene is loading.
		if(GameR.gameState==GameState.PROGRESS)
		{
			return;
		}
		
		
		// Every case below is chosen by the GameObject name of the button that was clicked.
		string name=UIButton.current.gameObject.name;
		switch(name)
		{
		case "ACBtn":// achievements
		{
			// The score is the largest of, over five maps, 30% of competitive wins (truncated),
			// the bomb-break level and the hostage level; for example 25 wins gives 7.
			int score=0;
			
			for(int i=0;i<5;i++)
			{
				// CWin is read right after calling getCTJ with the 1-based map number, while the
				// mode-manager lookups take the 0-based index i.
				PlayerRManager.player.getCTJ(i+1);
				if(score<PlayerRManager.player.CWin*0.3f)
				{
					score=(int)(PlayerRManager.player.CWin*0.3f);
				}
				int l=GameR.modeManager.getBombBreakModeLevel(i);
				if(score<l)
				{
					score=l;
				}
				int r=GameR.modeManager.getHostageRescueModeLevel(i);
				if(score<r)
				{
					score=r;
				}
			}
			U3dCallAndroid.ShowAchievementsRequested(score);
		}
		break;
		case "DHModeBtn":
		{
		}
		break;
		case "ExitBtn":
		{
			HideAll();
			MenuFps1.menuScript.ShowMenu();
		}
		break;
		case "weaponBtn":
		{
			ShowWp();
		}
		break;
		case "ShopBtn":
		{
			ShowShop();
		}
		break;
		case "LevelBtn":
		{
			ShowLevel(false);
		}
		break;
		case "SettingBtn":
		{
			ShowSetting();
		}
		break;
		case "rankBtn":
		{
			ShowRank();
		}
		break;
		case "CoinsBtn":
		{
			ShowShop();
		}
		break;
		case "FreeCoinsBtn":
		{
			// In the Windows editor this adds 10,000,000 coins and returns without the click
			// sound; on other platforms the button only plays the click sound.
			if(Application.platform==RuntimePlatform.WindowsEditor)
			{
				PlayerRManager.player.setCoins(PlayerRManager.player.coins+10000000);
				return;
			}
		}
		break;
		case "WVFreeCoinsBtn":
		{
		}
		break;
		case "PlayBtn":
		{
			// Hostage rescue goes through the level info panel instead of loading the scene here.
			if(GameR.modeManager.curMode==GameMode.HostageRescue)
			{
				LevelInfoFps1.levelInfoFps1.ShowLevelInfo(true);	
			}
			else
			{
				// The load starts with activation held back, and ShowProgressUI then sets the
				// state to PROGRESS so OnGUI can follow it.
				StartCoroutine(loadScene());
				ShowProgressUI();
			}
		}
		break;
			// Missions 1 and 2 are selected without an ownership check; mission N sets the 1-based
			// map index N.
			case "mission01":
			GameR.mapManager.SetCurMapIndex(1);
			ShowLevel(false);
			break;
			case "mission02":
			GameR.mapManager.SetCurMapIndex(2);
			ShowLevel(false);
			break;
			case "mission03":
			{
				// Mission 3 checks the map at 0-based index 2; a locked map is bought for its
				// price, and only a positive result activates and selects it, so a failed purchase
				// leaves the selection unchanged.
				MapR map=GameR.mapManager.GetMapByIndex(2);
				if(map.active==true)
				{
					GameR.mapManager.SetCurMapIndex(3);
					ShowLevel(false);
				}
				else
				{
					int bought=Shop.Buy(1,map.price);
					if(bought>0)
					{
						GameR.mapManager.SetCurMapIndex(3);
						map.setActive(true);
						ShowLevel(false);
					}
				}
			}
			break;
			case "mission04":
			{
				MapR map=GameR.mapManager.GetMapByIndex(3);
				if(map.active==true)
				{
					GameR.mapManager.SetCurMapIndex(4);
					ShowLevel(false);
				}
				else
				{
					int bought=Shop.Buy(1,map.price);
					if(bought>0)
					{
						GameR.mapManager.SetCurMapIndex(4);
						map.setActive(true);
						ShowLevel(false);
					}
				}
			}
			break;
			case "mission05":
			{
				MapR map=GameR.mapManager.GetMapByIndex(4);
				if(map.active==true)
				{
					GameR.mapManager.SetCurMapIndex(5);
					ShowLevel(false);
				}
				else
				{
					int bought=Shop.Buy(1,map.price);
					if(bought>0)
					{
						GameR.mapManager.SetCurMapIndex(5);
						map.setActive(true);
						ShowLevel(false);
					}
				}
			}
			break;
			case "PreBtn":
			{
				// On page 0 this returns without moving or playing the click sound; NextBtn has no
				// upper limit.
				if(curPage>0)
				{
					curPage--;
					
					ShowLevel(true);
				}
				else
					return;
			}
			break;
			
			case "NextBtn":
			{
				curPage++;
				ShowLevel(true);
			}
			break;
			
			case "BuyBtn":
			{
				// A successful purchase activates the weapon, equips it and redraws the weapon
				// panel.
				bPlayPressSound=false;
				GameSoundResR.gameSoundRes.PlayBuyBullet();
				WeaponR wp=GameR.weaponManager.GetWeapon(curWp);
				int bought=Shop.Buy(1,wp.price);
				if(bought>0)
				{
					wp.setActive(true,false);
					GameR.weaponManager.EquipeGun(curWp);
					ShowWp();
				}
			}
			break;
			case "BuyClipBtn":
			{
				bPlayPressSound=false;
				GameSoundResR.gameSoundRes.PlayBuyBullet();
				WeaponR wp=GameR.weaponManager.GetWeapon(curWp);
				// Clips can only be bought for owned weapons; otherwise a message is shown and the
				// handler returns.
				if(wp.active==false)
				{
					ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
					return;
				}
				int clipPrice=wp.getClipPrice();
				// Asks for 5 clips at the per-clip price and adds whatever count Shop.Buy returns;
				// ShowWp shows the price of all 5.
				int bought=Shop.Buy(5,clipPrice);
				if(bought>0)
				{
					wp.setClips(wp.clips+bought,false);
					ShowWp();
					GameR.gameSoundRes.PlayBuyBullet();
				}
				
			}
			break;
			case "EquipBtn":
			{
				bPlayPressSound=false;
				GameSoundResR.gameSoundRes.PlayEquip();
				GameR.weaponManager.EquipeGun(curWp);
				ShowWp();
			}
			break;
			case "Upgrade":
			{
				int amount;
				int.TryParse(input.text, out amount);
				// Zero, negative or non-numeric amounts buy nothing. Each defence point costs 1 coin,
				// and the returned count is added.
				if(amount>0)
				{
					int bought=Shop.Buy(amount,1);
					if(bought>0)
					{
						PlayerRManager.player.setDefense(PlayerRManager.player.defense+bought);
						ShowSetting();
					}
				}
			}
			break;
			case "02BreakBombBtn":
			{
				// The mode buttons set the mode and redraw with false, which resets the selected
				// level to the highest unlocked one.
				GameR.modeManager.setCurMode(GameMode.BreakBomb);
				ShowLevel(false);
			}
			break;
			case "03RescueHostageBtn":
			{
				GameR.modeManager.setCurMode(GameMode.HostageRescue);
				ShowLevel(false);
			}
			break;
			case "01CompetitiveBtn":
			{
				GameR.modeManager.setCurMode(GameMode.CompetitiveMode);
				ShowLevel(false);
			}
			break;
			case "Add":
			{
				// The enemy count has no upper limit here.
				GangsterQModeManager.eCount++;
				eCount.text=""+GangsterQModeManager.eCount;
			}
			break;
			case "Reduce":
			{
				// The count never drops below 2; at 2 the handler returns with no change and no
				// click sound.
				if(GangsterQModeManager.eCount>2)
				{
					GangsterQModeManager.eCount--;
					eCount.text=""+GangsterQModeManager.eCount;
				}
				else
					return;
				
			}
			break;
			
            
		
			case "Map1Mode1":
                {
			// The parent name gives the map number, e.g. "Map2" gives 2; leaderboard ids are index
			// for bomb break, 4+index for competitive and 8+index for hostage, so Map2 gives 2, 6
			// and 10.
			int index=int.Parse(UIButton.current.transform.parent.name.Replace("Map",string.Empty));
			
			U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getBombBreakModeLevel(index-1),index);
			break;
                }
			case "Map1Mode2":
                {
			int index=int.Parse(UIButton.current.transform.parent.name.Replace("Map",string.Empty));
			
			PlayerRManager.player.getCTJ(index);
			U3dCallAndroid.ShowLeaderboardsRequested(PlayerRManager.player.CWin,4+index);
			break;
                }
			case "Map1Mode3":
                {
			int index=int.Parse(UIButton.current.transform.parent.name.Replace("Map",string.Empty));
			U3dCallAndroid.ShowLeaderboardsRequested(GameR.modeManager.getHostageRescueModeLevel(index-1),8+index);
			break;
                }
			
			default:
				if(name.StartsWith("Level"))
				{
					// The button number plus the page offset: "Level4" on page 1 gives 4+9 = 13.
					int level=int.Parse(name.Replace("Level",string.Empty))+levelCount*curPage;
					
					Debug.Log("level:"+level);
					
					// The highest unlocked level on the current map; in competitive mode it stays
					// 1.
					int curSelected=1;
					switch(GameR.modeManager.curMode)
					{
					case GameMode.BreakBomb:
						curSelected=GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex-1);
						break;
						case GameMode.HostageRescue:
						curSelected=GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex-1);
						break;
					}
					// Locked levels are ignored; ShowLevel(true) keeps the new selection instead
					// of resetting it.
					if(level<=curSelected)
					{
						switch(GameR.modeManager.curMode)
						{
							case GameMode.BreakBomb:
							BreakBombModeManager.curSelectLevel=level;
							break;
							case GameMode.HostageRescue:
							HostageRescueModeManager.curSelectLevel=level;
							break;
						}
						
						ShowLevel (true);
					}
				}
				else if(name.StartsWith("WeaponW"))
				{
					// "WeaponW3" selects index 2.
					curWp=int.Parse(name.Replace("WeaponW",string.Empty))-1;
					ShowWp();
				}
			break;
		}
		
		if(bPlayPressSound)
		{
			GameSoundResR.gameSoundRes.ButtonClick();
		}
	}
	
	/// <summary>
	/// Exactly one tab is shown; an index out of range hides all of them.
	/// </summary>
	void ShowSelectedTab(int tabIndex)
	{
		for(int i=0;i<selectedTab.Length;i++)
		{
			if(i==tabIndex)
			{
				selectedTab[i].gameObject.SetActive(true);
			}else
			{
				selectedTab[i].gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Sets the state, fills the detail panel for curWp, then refreshes every row of the weapon
	/// list.
	/// </summary>
	public void ShowWp()
	{
		GameR.gameState=GameState.WEAPON;
		
		storeFps1.SetActive(true);
		wpFps1.SetActive(true);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);
		
		ShowSelectedTab(1);
		
		WeaponR wpData=GameR.weaponManager.GetWeapon(curWp);
		
		wpName.text=""+wpData.name;
		weapon.spriteName=wpData.spriteName;
		power.text=""+wpData.attackPower;
		frate.text=""+wpData.FRATES;
		
		clips.text=""+wpData.clips;
		
		// Each weapon's atlas size times the cached ratios, so sprites of different sizes keep the
		// reference sprite's scale.
		weapon.width=(int)(wpScaleX*weapon.atlas.GetSprite(weapon.spriteName).width);
		weapon.height=(int)(wpScaleY*weapon.atlas.GetSprite(weapon.spriteName).height);
		
		// An owned weapon shows clip buying (price for 5) and either the equipped marker or the
		// Equip button; an unowned one shows only Buy and its price.
		if(wpData.active==true)
		{
			buyBtn.gameObject.SetActive(false);
			price.gameObject.SetActive(false);
			
			buyClipBtn.SetActive(true);
			clipPrice.text=""+wpData.clipPrice*5;
			
			if(GameR.weaponManager.CheckCurGunEquiped(curWp)==true)
			{
				equip.SetActive(true);
				equipBtn.SetActive(false);
			}else
			{
				equip.SetActive(false);
				equipBtn.SetActive(true);
			}
		}else
		{
			buyClipBtn.SetActive(false);
			buyBtn.SetActive(true);
			price.text=""+wpData.price;
			price.gameObject.SetActive(true);
			
			equip.SetActive(false);
			equipBtn.SetActive(false);
			
		}
		// wpList[i] stands for weapon i, and each row needs children Name, Price (with its own
		// Price label), Sprite and lock; "lock" is shown only on the row of the current weapon.
		for(int i=0;i<wpList.Length;i++)
		{
			wpData=GameR.weaponManager.GetWeapon(i);
			UILabel wpNameLabel=wpList[i].FindChild("Name").GetComponent<UILabel>();
			wpNameLabel.text=wpData.name;
			
			Transform priceBtn=wpList[i].FindChild("Price");
			UILabel priceLabel=priceBtn.FindChild("Price").GetComponent<UILabel>();
			if(wpData.active==true)
			{
				priceBtn.gameObject.SetActive(false);
			}else
			{
				priceLabel.text=""+wpData.price;
				priceBtn.gameObject.SetActive(true);
			}
			
			UISprite sprite=wpList[i].FindChild("Sprite").GetComponent<UISprite>();
			
			Transform lockBtn=wpList[i].FindChild("lock");
			if(curWp==i)
			{
				lockBtn.gameObject.SetActive(true);
			}else
			{
				lockBtn.gameObject.SetActive(false);
			}
			
			
		}
		
		coins.text=""+PlayerRManager.player.coins;
	}
	
	void HideAll()
	{
		storeFps1.SetActive(false);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);
	}
	
	public void ShowRank()
	{
		// The ranking panel sets the same WEAPON state as the weapon panel.
		GameR.gameState=GameState.WEAPON;
		
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(true);
		
		ShowSelectedTab(3);
		
		// Four maps per mode; bomb-break and hostage records use 0-based indexes, competitive wins
		// the 1-based number given to getCTJ.
		for(int i=0;i<4;i++)
		{
			levelModes[i].text=""+GameR.modeManager.getBombBreakModeLevel(i);
			hostageModes[i].text=""+GameR.modeManager.getHostageRescueModeLevel(i);
			
			PlayerRManager.player.getCTJ(i+1);
			customModes[i].text=""+PlayerRManager.player.CWin;
		}
	}
	
	public void ShowShop()
	{
		GameR.gameState=GameState.SHOP2;
		
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(true);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);
		
		ShowSelectedTab(2);
		
		coins.text=""+PlayerRManager.player.coins;
	}
	
	/// <summary>
	/// Mode indicators by index, as ShowMode uses them: 0 competitive, 1 bomb break, 2 hostage
	/// rescue.
	/// </summary>
	void ShowSelectedMode(int modeIndex)
	{
		for(int i=0;i<selectModes.Length;i++)
		{
			if(i==modeIndex)
			{
				selectModes[i].gameObject.SetActive(true);
			}else
			{
				selectModes[i].gameObject.SetActive(false);
			}
		}
	}
	
	public void ShowMode()
	{
		switch(GameR.modeManager.curMode)
		{
		case GameMode.BreakBomb:
			ShowSelectedMode(1);
			modeDesc.text="CHOOSE LEVEL";
			break;
			case GameMode.HostageRescue:
			modeDesc.text="CHOOSE LEVEL";
			ShowSelectedMode(2);
			break;
			case GameMode.CompetitiveMode:
			modeDesc.text="SET COUNT AND AI";
			ShowSelectedMode(0);
			break;
		}
	}
	
	/// <summary>
	/// true keeps the selection already held by the mode manager; false resets it to the highest
	/// unlocked level in ShowMapsInfo.
	/// </summary>
	public void ShowLevel(bool bSelectedLevel)
	{
		ShowMode();
		
		GameR.gameState=GameState.LEVEL;
		
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(true);
		rankFps1.SetActive(false);
		
		ShowSelectedTab(0);
		
		// maps[i] highlights map i+1, because curMapIndex is 1-based, and its parent's "lock COIN"
		// overlay shows the price of the locked map at 0-based index i.
		for(int i=0;i<maps.Length;i++)
		{
			if(GameR.mapManager.curMapIndex==i+1)
			{
				maps[i].gameObject.SetActive(true);
			}else
			{
				maps[i].gameObject.SetActive(false);
			}
			
			MapR map=GameR.mapManager.GetMapByIndex(i);
			Transform lock_COIN=maps[i].parent.FindChild("lock COIN");
			if(map.active==true)
			{
				lock_COIN.gameObject.SetActive(false);
			}
			else
			{
				lock_COIN.gameObject.SetActive(true);
				lock_COIN.FindChild("Result").GetComponent<UILabel>().text=""+map.price;
			}
		}
		switch(GameR.modeManager.curMode)
		{
		case GameMode.BreakBomb:
		case GameMode.HostageRescue:
			gangsterAndAiSet.gameObject.SetActive(false);
			lr.gameObject.SetActive(true);
			
			level.gameObject.SetActive(true);
			
			ShowMapsInfo(bSelectedLevel);
			
			break;
		case GameMode.CompetitiveMode:
			gangsterAndAiSet.gameObject.SetActive(true);
			
			level.gameObject.SetActive(false);
			lr.gameObject.SetActive(false);
			
			ShowAiAndECount();
			break;
		}
		
		
		coins.text=""+PlayerRManager.player.coins;
	}
	private void ShowMapsInfo(bool bSelectedLevel)
	{
		for(int i=0;i<levelCount;i++)
		{
			// Example: page 1, slot 0 shows level 10.
			int levelNum=curPage*levelCount+i+1;
			UILabel levelLabel=level.FindChild("Level" +(i+1)).FindChild("Num1").GetComponent<UILabel>();
			levelLabel.text=""+levelNum;
			
			UISprite sprite=level.FindChild("Level" +(i+1)).FindChild("Background").GetComponent<UISprite>();
			Transform star1=level.FindChild("Level" +(i+1)).FindChild("Stars1");
			Transform star2=level.FindChild("Level" +(i+1)).FindChild("Stars2");
			Transform star3=level.FindChild("Level" +(i+1)).FindChild("Stars3");
			
			// In competitive mode modeLevel stays 1, so only level 1 counts as unlocked.
			int modeLevel=1;
			switch(GameR.modeManager.curMode)
			{
				case GameMode.BreakBomb:
				modeLevel=GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex-1);
					
				break;
				case GameMode.HostageRescue:
				modeLevel=GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex-1);
				break;
			}
			Debug.Log("modelevelmodelevelmodelevelmodelevelmodelevel:"+modeLevel);
			// Unlocked levels are tinted green and show 0 to 3 stars from getStars; any other star
			// count leaves the stars as they were. Locked levels are grey with no stars.
			if(modeLevel>=levelNum)
			{
				sprite.color=new Color(0.21960784f,1f,0.21960784f,0.85882354f);
				
				switch(GameR.modeManager.getStars(GameR.modeManager.curMode,GameR.mapManager.curMapIndex-1,levelNum))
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
				
			}else
			{
				sprite.color=new Color(0.21960784f,0.21960784f,0.21960784f,0.85882354f);
				star1.gameObject.SetActive(false);
				star2.gameObject.SetActive(false);
				star3.gameObject.SetActive(false);
				
				Debug.Log("LevelLock");
			}
			
			// With false every slot writes the same modeLevel into the selection; with true the
			// selection is read back from the mode manager.
			if(bSelectedLevel==false)
			{
				curSelectLevel=modeLevel;
				switch(GameR.modeManager.curMode)
				{
				case GameMode.BreakBomb:
					BreakBombModeManager.curSelectLevel=curSelectLevel;
					break;
				case GameMode.HostageRescue:
					HostageRescueModeManager.curSelectLevel=curSelectLevel;
					break;
				}
			}else
			{
				switch(GameR.modeManager.curMode)
				{
				case GameMode.BreakBomb:
					curSelectLevel=BreakBombModeManager.curSelectLevel;
					break;
				case GameMode.HostageRescue:
					curSelectLevel=HostageRescueModeManager.curSelectLevel;
					break;
				}
			}
			Debug.Log("curSelectLevelcurSelectLevelcurSelectLevelcurSelectLevel:"+curSelectLevel);
			// The selected level's orange tint replaces the green or grey set above.
			if(curSelectLevel==levelNum)
			{
				sprite.color=new Color(1f,0.7490196f,0f,0.85882354f);
			}
			
		}
		
	}
	public void ShowSetting()
	{
		GameR.gameState=GameState.SETTING;
		
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);
		
		// The slider holds v*0.5-0.1 and SensitivityChange inverts it as (slider+0.1)*2; for
		// example 1.2 gives 0.5 and back, and slider range 0 to 1 covers 0.2 to 2.2.
		sensitivity.value=GameR.sensitivityValue*0.5f-0.1f;
		sensitivityValue.text="Adjust Sensitivity:"+GameR.sensitivityValue;
		
		defense.text="Defense:"+PlayerRManager.player.defense;
		
		smoothSpeedSlider.value=GameR.smoothSpeed*0.5f-0.1f;
		smoothSpeedLabel.text="Smooth Speed:"+GameR.smoothSpeed;
		setFps1.SetActive(true);
		// Settings use tab 4.
		ShowSelectedTab(4);
	}
	
	
	public void SensitivityChange()
	{
		GameR.sensitivityValue=(sensitivity.value+0.1f)*2;
		sensitivityValue.text="Adjust Sensitivity:"+GameR.sensitivityValue.ToString("0.00");
	}
	
	public void SmoothSpeedChange()
	{
		GameR.smoothSpeed=(smoothSpeedSlider.value+0.1f)*2;
		smoothSpeedLabel.text="Smooth Speed:"+GameR.smoothSpeed.ToString("0.00");
	}
	
	IEnumerator loadScene()
	{
		// Example: curMapIndex 3 loads "map3"; allowSceneActivation false keeps the scene from
		// switching until CompleteSlider.
		LScene="map"+GameR.mapManager.curMapIndex;
		Debug.Log(LScene);
		GameR.async=Application.LoadLevelAsync(LScene);
		GameR.async.allowSceneActivation=false;
		
		yield return GameR.async;
	}
	
	public void ShowAiAndECount()
	{
		eCount.text=""+GangsterQModeManager.eCount;
		// ai is stored as a whole percent; AiSliderChange truncates, so slider 0.756 becomes 75.
		eAiSlider.value=(float)GangsterQModeManager.ai/100.0f;
		
	}
	
	public void AiSliderChange()
	{
		GangsterQModeManager.ai=(int)(eAiSlider.value*100);
	}
	
	void OnGUI(){
		if(GameR.gameState==GameState.PROGRESS)
		{
			slider.value=GameR.async.progress;
			// With activation held back, Unity's async progress stops at 0.9, so 0.9 counts as
			// loaded and activation is released 0.1 seconds later.
			if(GameR.async.progress >= 0.9f || GameR.async.isDone)
			{
				Invoke("CompleteSlider",0.1f);
				slider.value=1;
			}
		}
	}
	public void CompleteSlider()
	{
		GameR.async.allowSceneActivation=true;
	}
	
	public void ShowProgressUI()
	{
		// Settings are stored before the state becomes PROGRESS, which blocks further clicks in
		// OnClick.
		GameR.SetSensitivityValue(GameR.sensitivityValue);
		GameR.SetSmoothSpeed(GameR.smoothSpeed);
		GameR.SetGameState(GameState.PROGRESS);
		
		slider.gameObject.SetActive(true);
	}
}
