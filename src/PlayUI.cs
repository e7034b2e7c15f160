/*
 * Drives the in-match HUD: button presses arrive through PlayBtnResponse, which reads
 * BtnClick.btnname and changes weapons, props, revive flow or scope state, then calls
 * updatePlayData to redraw counts, health and mode-specific mission text. Update runs every frame
 * to blink empty prop icons, animate the decoy cooldown fill and refresh the HUD while the fire
 * button is held. Sniper scoping is split between HideWp, ShowWp and two coroutines that drop and
 * restore the scope around each shot, and all of them write zoomFOV on the WeaponBehavior at
 * weaponOrder[selected gun + 1]. The ShowTime coroutine counts down timed modes once per second
 * and opens the revive or game-over screens. It only keeps running while the state is GAMEPLAY, so
 * every path that resumes play calls StartShowTime again.
 */
using System;
using System.Collections;
using UnityEngine;

public class PlayUI : MonoBehaviour
{
	public GameObject	playUI;
	
	public GameObject	sniperShot;
	
	public	UISlider	cameraFovS;
	
	public GameObject	bigAimObj;
	
	public GameObject	slight;
	
	private	float	preCameraFovSV;
	
	public UILabel	gunClip;
	
	public UILabel	medicalCount;
	
	public UILabel	coinsCount;
	
	public UILabel	eggCount;
	
	public UILabel	gCount;
	
	public UILabel killCount;
	
	public UISprite medicalSS;
	
	public UISprite clipSS;
	
	public UISprite gSS;
	
	public UISprite eggSS;
	
	/// <summary>
	/// Blink timers for SSColor, SSColor2 and SSColor3; each icon keeps its own, so the clip or
	/// grenade, decoy and medical icons toggle on separate half-second schedules.
	/// </summary>
	private float timeS;
	
	private float timeS2;
	
	private float timeS3;
	
	private float switchWTime;
	
	/// <summary>
	/// Starts far in the past so that, with the default 60-second cooldown, Time.time minus this
	/// already exceeds the cooldown and the decoy can be used at once.
	/// </summary>
	private float eggStartCoolTime = -100f;
	
	/// <summary>
	/// Seconds of decoy cooldown; ShowPlay replaces it with the decoy's power.
	/// </summary>
	private float eggCoolTime = 60f;
	
	/// <summary>
	/// Reciprocal of eggCoolTime, recomputed in ShowPlay, so the cooldown fill can multiply instead
	/// of divide.
	/// </summary>
	private float eggCoolTime2 = 0.017f;
	
	private float gCoolTime2 = 0.1f;
	
	public GameObject egg;
	
	public UISlider bloodSlider;
	
	public UISprite eggCool;
	
	public UISprite gCool;
	
	public GameObject eggBtn;
	
	public GameObject snperIcon;
	
	/// <summary>
	/// Flipped on every Crouch press.
	/// </summary>
	[HideInInspector]
	public bool	bHide;
	
	public	UISprite	genageSprite;
	
	public	UISprite	tjWpSprite;
	
	public UILabel curLevel;
	
	/// <summary>
	/// Weapon index passed to the recommendation screen and to SwitchWeapon in
	/// UnlockWeaponCallback.
	/// </summary>
	private	int	curTjWeapon;
	
	private	float	tjWpScaleX;
	
	private	float	tjWpScaleY;
	
	public	GameObject	ydPanel;
	
	public UILabel leftTime;
	
	public UILabel task;
	
	public UILabel taskname;
	
	/// <summary>
	/// Static handle set in Awake; the reload check below also goes through it to reach the
	/// buy-clip panel.
	/// </summary>
	public	static	PlayUI	playUIScript;
	
	/// <summary>
	/// Input flags raised by button presses; this class only ever sets them to true.
	/// </summary>
	[HideInInspector]
	public bool bReload;
	
	[HideInInspector]
	public bool bJump;
	
	[HideInInspector]
	public bool bCrouch;
	
	[HideInInspector]
	public bool bZoom;
	
	/// <summary>
	/// True while the sniper scope overlay is shown; ShowWp, HideWp and the sniper coroutines set
	/// it together with the overlay objects.
	/// </summary>
	[HideInInspector]
	public	bool	bSight;
	
	public GameObject weaponObj;
	
	public TweenAlpha bloodTweenAlpha;
	
	/// <summary>
	/// Static grenade cooldown start and length; ShowPlay replaces the length with the selected
	/// grenade's power.
	/// </summary>
	public static float gStartCoolTime = -100f;
	
	public static float gCoolTime = 10f;
	
	/// <summary>
	/// Set while a scoped shot runs through ShowWpFromSniper, so a Zoom press in that window does
	/// not toggle the scope.
	/// </summary>
	private bool bShooting;

	
	public GameObject popup01;
	
	public GameObject ReviveObj;
	
	public GameObject vedioReviveBtnObj;
	
	public GameObject priceReviveBtnObj;
	
	public GameObject bloodReviveObj;
	
	public GameObject timeReviveObj;
	
	public GameObject timeVedioReviveBtnObj;
	
	public GameObject timePriceReviveBtnObj;
	
	private UILabel bloodLabel;
	
	public GameObject AddBulletClipObj;
	
	public GameObject bombTipsObj;

	public GameObject Arms;

	public GameObject Lvup_effects;

	public  GameObject Medical_effects;

	public	float hideMedical_effects;

	public GameObject Medical_eff;



	/// <summary>
	/// Becomes true once an ad started by BuyBoomOrMe succeeds or fails; while true, running out of
	/// medkits or grenades no longer opens the free-item popup. Awake resets it.
	/// </summary>
	public static bool flag;

	/// <summary>
	/// Chooses the reward in BuyBoomOrMe: true grants a grenade, false a medkit.
	/// </summary>
	private bool isBoom;

	/// <summary>
	/// Resets scene state and caches objects; playUIScript is published here, so other scripts can
	/// reach this HUD only after it runs.
	/// </summary>
	void Awake()
	{
		GameR.Instance.ChangeLanguage(GameR.Instance.ischineseinUI2);

		//做些关卡信息记录
		StatisticsTool.instance.startGameLevels(GameR.mapManager.curMapIndex, GangsterManagerS.curSelectLevel);
		
		//初始化场景
		playUIScript = this;

		preCameraFovSV = this.cameraFovS.sliderValue;
		// Maps the slider's 0..1 value linearly onto fovmin..fovmax; a value of 0.5 lands halfway
		// between them.
		GameR.fov = this.cameraFovS.sliderValue * (GameR.fovmax - GameR.fovmin) + GameR.fovmin;
		this.cameraFovS.gameObject.SetActive(false);
		bigAimObj.SetActive(false);
		this.slight.SetActive(false);
		
		Debug.Log(tjWpSprite);
		
		//快速任务界面
		this.ydPanel.SetActive(false);
		GameR.SetGameState(GameState.GAMEPLAY);
		
		// Replaces any Inspector value with the weapon object held by the main camera's
		// CameraKick, so the camera must exist and carry that component when the scene loads.
		weaponObj = Camera.main.transform.GetComponent<CameraKick>().weaponObj;
		this.popup01.SetActive(false);
	
		isFirstRevive4Time = true;
		
		bloodLabel = bloodSlider.GetComponentInChildren<UILabel>();
		
		// Clears the static popup flag left by an earlier match so the free-item offer can appear
		// again.
		flag = false;
		// LvupSet also clears LevelManager.instance.isupgrade.
		LvupSet(false);
		Medical_effects.SetActive(false);
	}

	public void setmedical_effects(bool istrue)
	{
		Medical_effects.SetActive (istrue);
	}

	/// <summary>
	/// Only a true argument does anything: it shows the tip and replays its fade from the start.
	/// False leaves the tip as it is.
	/// </summary>
	public void ShowBombTips(bool flag)
	{
		if (flag) {
			bombTipsObj.SetActive (true);
			bombTipsObj.GetComponent<TweenAlpha>().ResetToBeginning();
			bombTipsObj.GetComponent<TweenAlpha>().PlayForward();
		} else {
		}
	}

	/// <summary>
	/// Keeps the level-up effect and LevelManager's isupgrade flag in step; ShowTime clears both
	/// when the time revive panel opens.
	/// </summary>
	public void LvupSet(bool isup){
		Lvup_effects.SetActive (isup);
		LevelManager.instance.isupgrade = isup;
	}

	void Update()
	{
		PropR curPropR = GameR.propManager.getCurSelectedGrenades();
		
		this.SSColor3(this.medicalSS, GameR.propManager.getMedical().getCount());
		
		this.SSColor2(this.eggSS, GameR.propManager.getDecoy().getCount());
		
		// Only one of the grenade and clip icons blinks at a time, chosen by the selected weapon;
		// both share timeS through SSColor.
		if(PlayerRManager.player.curSelectedGun == (int)GameConfig.WAPPEN.GRENADES)
		{
			this.SSColor(this.gSS, GameR.propManager.getCurSelectedGrenades().getCount());
		}
		else
		{
			this.SSColor(this.clipSS, GameR.weaponManager.GetCurSelectWeapon().getClips());
		}
		
		//引燃弹，播放动画
		//限定只"抵挡是引燃弹"的冷却时间
		if(Time.time - this.eggStartCoolTime <= this.eggCoolTime)
		{
			//播放动画
			if(!this.eggCool.gameObject.active)
			{
				this.eggCool.gameObject.SetActiveRecursively(true);
			}
			
			// Fill falls from 1 to 0 over the cooldown: with a 60-second cooldown and eggCoolTime2
			// of 1/60, 15 seconds after a throw gives 1 - 15/60 = 0.75.
			this.eggCool.fillAmount = 1f - (Time.time - eggStartCoolTime)*this.eggCoolTime2;
		}
		else
		{
			if(this.eggCool.gameObject.active)
			{
				this.eggCool.gameObject.SetActiveRecursively(false);
			}
		}
		
		// Refreshes the HUD every frame while the fire button is held, so the ammo text follows
		// each shot.
		if(FireBtnClick.bPressedFireBtn)
		{
			updatePlayData();
		}
	}

	/// <summary>
	/// Blinks the medical icon while count is zero or less, toggling white and red at most once per
	/// 0.5 seconds using timeS3. After the first blink has set the timer, a positive count forces
	/// white every frame, so the icon does not stay red after a refill. Before any blink timeS3 is
	/// 0 and the color is left alone.
	/// </summary>
	public void SSColor3(UISprite ss, int count)
	{
		if(count <= 0)
		{
			if(Time.time - this.timeS3 > 0.5f)
			{
				this.timeS3 = Time.time;
				if(ss.color == Color.white)
				{
					ss.color = Color.red;
				}
				else
				{
					ss.color = Color.white;
				}
			}
		}
		else if(this.timeS3 != 0f)
		{
			ss.color = Color.white;
		}
	}

	/// <summary>
	/// Same blink as SSColor3 for the decoy icon, on its own timer timeS2.
	/// </summary>
	public void SSColor2(UISprite ss, int count)
	{
		if(count <= 0)
		{
			if(Time.time - this.timeS2 > 0.5f)
			{
				this.timeS2 = Time.time;
				if(ss.color == Color.white)
				{
					ss.color = Color.red;
				}
				else
				{
					ss.color = Color.white;
				}
			}
		}
		else if(this.timeS2 != 0f)
		{
			ss.color = Color.white;
		}
	}

	/// <summary>
	/// Same blink for the clip or grenade icon, on timer timeS; any color other than white is set
	/// to white on the next toggle.
	/// </summary>
	public void SSColor(UISprite ss, int count)
	{
		if(count <= 0)
		{
			if(Time.time - this.timeS > 0.5f)
			{
				this.timeS = Time.time;
				if(ss.color == Color.white)
				{
					ss.color = Color.red;
				}
				else
				{
					ss.color = Color.white;
				}
			}
		}
		else if(this.timeS != 0f)
		{
			ss.color = Color.white;
		}
	}

	/// <summary>
	/// Rebuilds every HUD label from the weapon, prop, player and mode managers. It keeps no state
	/// of its own, which is why callers run it after any change to stock, health or weapon.
	/// </summary>
	public void updatePlayData()
	{
		Debug.Log("sssssssssssss");
		WeaponR weaponR = GameR.weaponManager.GetCurSelectWeapon();
		// The shot overlay appears for sniper weapons except the one named DEAGLE.
		if(weaponR.bSniper && !weaponR.getName().Equals("DEAGLE"))
		{
			this.sniperShot.SetActive(true);
		}
		else
		{
			this.sniperShot.SetActive(false);
		}
		
		// Grenades show one combined number: loose grenades plus clips times bulletsPerClip, so 2
		// loose and 1 clip of 6 show 8. Other guns show loaded/clips.
		if(GameR.weaponManager.getCurSelectedGun() == (int)GameConfig.WAPPEN.GRENADES)
		{
			gunClip.text = string.Empty + (weaponR.bullets + weaponR.clips * weaponR.bulletsPerClip)+"  ";
			weaponR.setBullets(weaponR.bullets,false);
			weaponR.setClips(weaponR.clips,false);
		}
		else
		{
			gunClip.text = string.Empty + weaponR.bullets + "/" + weaponR.clips;
		}
			
		medicalCount.text = "X" + GameR.propManager.getMedical().getCount();
		coinsCount.text = string.Empty + PlayerRManager.player.coins;
		eggCount.text = "X" + GameR.propManager.getDecoy().getCount();
		// Blood is truncated before scaling, so 73.6 shows 0.73 on the slider and 73/100 on the
		// label.
		this.bloodSlider.sliderValue = (int)PlayerRManager.player.blood * 0.01f;
		this.bloodLabel.text = (int)PlayerRManager.player.blood + "/" + 100;
		// The grenade total is shown whatever weapon is selected.
		WeaponR r = GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES);
		this.gCount.text = "X" + (r.clips * r.bulletsPerClip + r.bullets);
		// Each mode decides which parent panels (level, task, time) are visible. A mode not listed
		// changes none of them and leaves killCount as it was.
		switch(GameR.modeManager.curMode)
		{
			case GameMode.CompetitiveMode:
			case GameMode.KnifeMode:
				killCount.text = string.Empty + GangsterQModeManager.killedCount + "/" + GangsterQModeManager.gangstersCount;
			this.curLevel.transform.parent.gameObject.SetActive(false);
				this.taskname.transform.parent.gameObject.SetActive(false);
				this.leftTime.transform.parent.gameObject.SetActive(false);
				break;
			
			case GameMode.ZombieMode:
				// Zombie totals include normal zombies, bosses and medium bosses, so 20 + 1 + 2
				// shows n/23.
				int zCount = ZombieQModeManager.zombiesCount + ZombieQModeManager.bossCount + ZombieQModeManager.mediumBossCount;
				killCount.text = string.Empty + ZombieQModeManager.killedCount + "/" + zCount;
				this.curLevel.transform.parent.gameObject.SetActive(true);
				this.curLevel.text = string.Empty + ZombieQModeManager.curSelectLevel;
				break;
			
			case GameMode.EliteMode:
				killCount.text = string.Empty + EliteQModeManager.killedCount;
				curLevel.transform.parent.gameObject.SetActive(false);
				break;
			
			case GameMode.BreakBomb:
				killCount.text = string.Empty + BreakBombModeManager.killedCount + "/" + BreakBombModeManager.gangstersCount;
				this.curLevel.transform.parent.gameObject.SetActive(true);
				this.curLevel.text = "L"+BreakBombModeManager.curSelectLevel;
				this.task.text = string.Empty + BreakBombModeManager.hasBreakedBombCount + "/" + BreakBombModeManager.needBreakBombCount;
				this.taskname.transform.parent.gameObject.SetActive(false);
				this.leftTime.transform.parent.gameObject.SetActive(true);
				break;
			
			case GameMode.SniperMode:
				killCount.text = string.Empty + GangsterManagerS.gCountKilled_DefaultMode + "/" + GangsterManagerS.gCountOneLevel_DefaultMode;
				this.curLevel.transform.parent.gameObject.SetActive(true);
				this.curLevel.text = "L"+GangsterManagerS.curSelectLevel;
				this.leftTime.transform.parent.gameObject.SetActive(true);
				break;
			
			case GameMode.HostageRescue:
				killCount.text = string.Empty + HostageRescueModeManager.killedCount + "/" + HostageRescueModeManager.gangstersCount;
				this.curLevel.transform.parent.gameObject.SetActive(true);
				this.curLevel.text = "L"+HostageRescueModeManager.curSelectLevel;
				this.task.text = string.Empty + HostageRescueModeManager.hasRescueHostageCount + "/" + HostageRescueModeManager.needRescueHostageCount;
				this.taskname.text = "Hostages:";
				this.taskname.transform.parent.gameObject.SetActive(true);
				this.leftTime.transform.parent.gameObject.SetActive(true);
				break;
		}
		
		// isJujiCurSelectGun drives the sniper icon separately from the bSniper check above.
		if(GameR.weaponManager.isJujiCurSelectGun())
		{
			this.snperIcon.SetActiveRecursively(true);
		}
		else
		{
			this.snperIcon.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// Plays a rewarded video. On success it grants one grenade or one medkit according to isBoom,
	/// refreshes the HUD and sets flag. The failure callback also sets flag, so either outcome
	/// stops the free offer from reopening.
	/// </summary>
	public void BuyBoomOrMe(){
		AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd04, () => {
			if(isBoom){
				PropR propR = GameR.propManager.getCurSelectedGrenades();
				// Both the prop count and the grenade weapon's stock go up by one; the weapon
				// stock is then re-split below.
				propR.setCount(propR.getCount()+1);
				// Rebuilds grenade stock from the new total. Clips are total/6 and the remainder is
				// loose; for example, 13 gives 2 clips and 1 loose.
				int total = GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBullets()+GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getClips()*GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBulletsPerClip()+1;
				WeaponR weaponR = GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES);
				
				PlayerWeapons playerWeapons =  Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
				WeaponBehavior behavior = playerWeapons.weaponOrder[(int)GameConfig.WAPPEN.GRENADES+1].GetComponent<WeaponBehavior>();
				weaponR.setClips(total/6,false);
				weaponR.setBullets(total%6,false);
				// When the split leaves no loose grenades but at least one clip, one clip moves
				// into behavior.bulletsLeft. For a total of 12 that gives 2 clips and 0 loose,
				// then bulletsLeft = bulletsPerClip with 1 clip in reserve.
				if(weaponR.getBullets() == 0 && weaponR.getClips() > 0)
				{
					behavior.bulletsLeft = weaponR.getBulletsPerClip();
					weaponR.setClips(weaponR.getClips()-1,false);
					behavior.ammo = weaponR.getClips();
				}
				else
				{
					behavior.bulletsLeft = weaponR.bullets;
					behavior.ammo = weaponR.getClips();
				}
				this.updatePlayData();
			}else{
				PropR medical = GameR.propManager.getMedical();
				medical.setCount(medical.getCount()+1);
			}
			updatePlayData();
			PlayUI.flag = true;
		}, () => {
			PlayUI.flag = true;
		});
	}

	/// <summary>
	/// Closes the free-item popup and resumes play; opening the popup paused the game.
	/// </summary>
	public void CancleBuyBoomOrMe()
	{
		this.popup01.SetActive(false);
		GameR.SetGameState(GameState.GAMEPLAY);
	}

	/// <summary>
	/// Dispatches on BtnClick.btnname, the name of the last button pressed; an unknown name does
	/// nothing. WeaponBehavior components are always looked up at weaponOrder[gun index + 1], the
	/// same offset SelectWeapon receives.
	/// </summary>
	public void PlayBtnResponse()
	{
		string name = BtnClick.btnname;
		Debug.Log(name);
		if("ReloadBtn".Equals(name))
		{
			// Reload is ignored for grenades. With no reserve ammo and nothing loaded, the
			// buy-clip panel opens and the game pauses instead of reloading.
			if(GameR.weaponManager.getCurSelectedGun() != (int)GameConfig.WAPPEN.GRENADES)
			{
				PlayerWeapons script = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
				WeaponBehavior behavior = script.weaponOrder[GameR.weaponManager.getCurSelectedGun() + 1].GetComponent<WeaponBehavior>();
				if(behavior.ammo <= 0 && behavior.bulletsLeft <= 0)
				{
					PlayUI.playUIScript.AddBulletClipObj.SetActive(true);
					GameR.SetGameState(GameState.PAUSE);
				}
				else
				{
					bReload = true;
				}
			}
		}
		else if("Sniper".Equals(name))
		{
			// The Sniper button has no effect in this handler.
			return ;
		}
		else if("Pause".Equals(name))
		{
			PauseUI.pauseUIScript.ShowQPause();
		}
		else if("cancleBtn".Equals(name))
		{
			// Declining the health revive zeroes blood and ends the match as a loss. ShowGameOver
			// gets 0 here and 1 on every time-out path.
			this.ReviveObj.SetActive(false);
			PlayerRManager.GetPlayer().blood = 0;
			GameR.gameManager.bGameOver = true;
			GameR.gameManager.bWin = false;
			OverUI.overUIScript.ShowGameOver(0);
		}
		else if("vedioReviveBtn".Equals(name))
		{
			// Video revive after death restores full blood and gives the sniper timer 60 seconds
			// plus the seconds that were left. For example, 25 left gives a limit of 85 counted
			// from now. It then restarts the countdown and re-enables mouse look.
			AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd07, () => { 
				this.ReviveObj.SetActive(false);
				
				//显示复活
				QDT.qdt.showReviveMsg();
				
				GameR.SetGameState(GameState.GAMEPLAY);
				GangsterManagerS.timeLimit = 60 + this.residueTime;
				GangsterManagerS.playTime = Time.time;
				PlayerRManager.GetPlayer().blood = 100f;
				SmoothMouseLook.smoothMouseLook.enabled = true;
				this.StartShowTime();
				this.updatePlayData();
			}, null);
		}
		else if("priceReviveBtn".Equals(name))
		{
			// The loading overlay covers the purchase and is hidden by both the success and the
			// failure callbacks.
			OverUI.overUIScript.loadDataObj.SetActive(true);
			PaymentTool.PurchaseProduct(9, "pos4", () => {
				OverUI.overUIScript.loadDataObj.SetActive(false);
				this.ReviveObj.SetActive(false);
				
				//显示复活
				QDT.qdt.showReviveMsg();
				
				GameR.SetGameState(GameState.GAMEPLAY);
				GangsterManagerS.timeLimit = 60 + this.residueTime;
				GangsterManagerS.playTime = Time.time;
				PlayerRManager.GetPlayer().blood = 100f;
				SmoothMouseLook.smoothMouseLook.enabled = true;
				this.StartShowTime();
				this.updatePlayData();
			}, () => { OverUI.overUIScript.loadDataObj.SetActive(false); });
		}
		else if("timecancleBtn".Equals(name))
		{
			this.ReviveObj.SetActive(false);
			GameR.gameManager.bGameOver = true;
			GameR.gameManager.bWin = false;
			OverUI.overUIScript.ShowGameOver(1);
		}
		else if("timepriceReviveBtn".Equals(name))
		{
			OverUI.overUIScript.loadDataObj.SetActive(true);
			// A time-out revive only resets the timer to a fresh 60 seconds; blood is left as it
			// was.
			PaymentTool.PurchaseProduct(9, "pos4", () => {
				OverUI.overUIScript.loadDataObj.SetActive(false);
				this.ReviveObj.SetActive(false);
				
				//显示复活
				QDT.qdt.showReviveMsg();
				
				GameR.SetGameState(GameState.GAMEPLAY);
				GangsterManagerS.timeLimit = 60.0f;
				GangsterManagerS.playTime = Time.time;
				this.StartShowTime();
				this.updatePlayData();
			}, () => { OverUI.overUIScript.loadDataObj.SetActive(false); });
		}
		else if("timevedioReviveBtn".Equals(name))
		{
			AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd07, () => { 
				OverUI.overUIScript.loadDataObj.SetActive(false);
				this.ReviveObj.SetActive(false);
				
				//显示复活
				QDT.qdt.showReviveMsg();
				
				GameR.SetGameState(GameState.GAMEPLAY);
				GangsterManagerS.timeLimit = 60.0f;
				GangsterManagerS.playTime = Time.time;
				this.StartShowTime();
				this.updatePlayData();
			}, null);
		}
		else if("GetFreeCoins".Equals(name))
		{
				BuyBoomOrMe();
		}
		else if("NoBtn".Equals(name))
		{
			this.CancleBuyBoomOrMe();
		}
		else if("Jump".Equals(name))
		{
			this.bJump = true;
		}
		else if("Crouch".Equals(name))
		{
			this.bCrouch = true;
			// Each Crouch press flips bHide, so presses alternate between the two states.
			this.bHide = !this.bHide;
		}
		else if("SwitchBtn".Equals(name))
		{
			// Disables button clicks during the switch; ShowWp then drops any scope before the
			// weapon changes.
			BtnClick.enableClick = false;
			this.ShowWp();
			// From grenades the switch goes back to the main gun; otherwise it toggles between
			// main and sub guns. The weapon manager is updated before the SelectWeapon coroutine
			// starts.
			if(GameR.weaponManager.getCurSelectedGun() == (int)GameConfig.WAPPEN.GRENADES)
			{
				GameR.weaponManager.EquipeGun(GameR.weaponManager.getCurSelectedMainGun());
				PlayerWeapons weapons = this.weaponObj.GetComponentInChildren<PlayerWeapons>();
				StartCoroutine(weapons.SelectWeapon(GameR.weaponManager.getCurSelectedMainGun() + 1));
			}
			else
			{
				PlayerWeapons weapons = this.weaponObj.GetComponentInChildren<PlayerWeapons>();
				Debug.Log(" + + ++ ++ + + + ++ + + "+GameR.weaponManager.getCurSelectedGun());
				if(GameR.weaponManager.getCurSelectedGun() == GameR.weaponManager.getCurSelectedMainGun())
				{
					GameR.weaponManager.EquipeGun(GameR.weaponManager.getCurSelectedSubGun());
					StartCoroutine(weapons.SelectWeapon(GameR.weaponManager.getCurSelectedSubGun() + 1));
				}
				else
				{
					GameR.weaponManager.EquipeGun(GameR.weaponManager.getCurSelectedMainGun());
					StartCoroutine(weapons.SelectWeapon(GameR.weaponManager.getCurSelectedMainGun()+1)); 
				}
			}
			Debug.Log(GameR.weaponManager.getCurSelectedSubGun());
			Debug.Log(GameR.weaponManager.getCurSelectedMainGun());
			this.updatePlayData();
		}
		else if("ClipCount".Equals(name))
		{
			if(GameR.weaponManager.getCurSelectedGun() != (int)GameConfig.WAPPEN.GRENADES)
			{
				WeaponR weaponR = GameR.weaponManager.GetCurSelectWeapon();
				// Shop.Buy returns how many were bought. Zero means nothing changes; otherwise the
				// coins spent are logged as count times the clip price.
				int count = Shop.Buy(5, weaponR.getClipPrice());
				if(count != 0)
				{
					weaponR.setClips(weaponR.getClips() + count);
					StatisticsTool.instance.consumeGoods("Coins", (count * weaponR.getClipPrice()), "pos4");
					PlayerWeapons playerWeapons = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
					WeaponBehavior behavior = playerWeapons.weaponOrder[GameR.weaponManager.getCurSelectedGun() + 1].GetComponent<WeaponBehavior>();
					// SetAmmo carries the new clip count into the live weapon behavior.
					behavior.SetAmmo();
					this.updatePlayData();
				}
			}
			else
			{
				PropR propR = GameR.propManager.getCurSelectedGrenades();
				int count = Shop.Buy(5, propR.getPrice());
				if(count != 0)
				{
					propR.setCount(propR.getCount() + count);
					StatisticsTool.instance.consumeGoods("Coins", (count * propR.getPrice()), "pos4");
					// A grenade purchase repeats the re-split used in BuyBoomOrMe with the bought
					// count added: 3 loose, 1 clip of 6 and 4 bought give 13, which splits into 2
					// clips and 1 loose.
					int total = GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBullets() + GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getClips() * GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBulletsPerClip() + count;
				
					PlayerWeapons playerWeapons = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
					WeaponBehavior behavior = playerWeapons.weaponOrder[GameR.weaponManager.getCurSelectedGun() + 1].GetComponent<WeaponBehavior>();
					WeaponR weaponR = GameR.weaponManager.GetCurSelectWeapon();
					weaponR.setClips(total/6,false);
					weaponR.setBullets(total % 6,false);
					if(weaponR.getBullets() == 0 && weaponR.getClips() > 0)
					{
						behavior.bulletsLeft = weaponR.getBulletsPerClip();
						weaponR.setClips(weaponR.getClips()-1,false);
						behavior.ammo = weaponR.getClips();
					}
					else
					{
						behavior.bulletsLeft = weaponR.bullets;
						behavior.ammo = weaponR.getClips();
					}
					this.updatePlayData();
				}
			}
		}
		else if("MedicalBtn".Equals(name))
		{
			
			PropR propR = GameR.propManager.getMedical();
			PlayerR playerR = PlayerRManager.player;
			// A medkit heals 40 up to a cap of 100, so 75 becomes 115 and then 100. At full blood
			// it returns before touching the count or the HUD.
			if(propR.getCount() > 0)
			{
				if(playerR.blood >= 100f)
				{
					return;
				}
				
				playerR.setBlood(playerR.blood + 40f);
				if(playerR.blood > 100f)
				{
					playerR.setBlood(100f);
				}
				
				propR.setCount(propR.getCount() - 1);
				StatisticsTool.instance.consumeGoods("Medical", 1, "pos4");
				
				//使按键短时间内不可用
				BtnClick.enableClick = false;
				GameSoundResPlayR.gameSoundResPlayR.DrinkMedkitSound();
			}
			else
			{
				// With no medkits it tries to buy. If nothing is bought and the free offer is
				// still open, the popup appears with isBoom false, so the ad grants a medkit.
				int count = Shop.Buy(5, propR.getPrice());
				if(count != 0)
				{
					propR.setCount(propR.getCount()+count);
					StatisticsTool.instance.buyGoods("Medical", count, "pos4");
					StatisticsTool.instance.consumeGoods("Coins", (count * propR.getPrice()), "pos4");
				}
				else if(!PlayUI.flag)
				{
					this.isBoom = false;
					this.popup01.SetActive(true);
					GameR.SetGameState(GameState.PAUSE);
				}
			}
			this.updatePlayData();
		}
		else if("GenageBtn".Equals(name))
		{
			// With another weapon selected, the grenade button checks loose plus clip grenades. If
			// none remain, it buys or offers the ad as with medkits and returns without switching;
			// otherwise it drops the scope and switches to grenades.
			if(GameR.weaponManager.getCurSelectedGun() != (int)GameConfig.WAPPEN.GRENADES)
			{
				Debug.Log(GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBullets());
				Debug.Log(GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getClips());
				Debug.Log(GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBulletsPerClip());
				if(GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBullets() + GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getClips() * GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBulletsPerClip() <= 0)
				{
					PropR propR = GameR.propManager.getCurSelectedGrenades();
					int count = Shop.Buy(5, propR.getPrice());
					if(count != 0)
					{
						propR.setCount(propR.getCount() + count);
						StatisticsTool.instance.consumeGoods("Coins", (count * propR.getPrice()), "pos4");
						int total = GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBullets() + GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getClips() * GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBulletsPerClip() + count;
					
						PlayerWeapons playerWeapons = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
						WeaponBehavior behavior = playerWeapons.weaponOrder[(int)GameConfig.WAPPEN.GRENADES+1].GetComponent<WeaponBehavior>();
						WeaponR weaponR = GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES);
						weaponR.setClips(total/6,false);
						weaponR.setBullets(total%6,false);
						if(weaponR.getBullets() == 0 && weaponR.getClips() > 0)
						{
							behavior.bulletsLeft = weaponR.getBulletsPerClip();
							weaponR.setClips(weaponR.getClips()-1,false);
							behavior.ammo = weaponR.getClips();
						}
						else
						{
							behavior.bulletsLeft = weaponR.bullets;
							behavior.ammo = weaponR.getClips();
						}
						this.updatePlayData();
					}
					else if(!PlayUI.flag)
					{
						this.isBoom = true;
						this.popup01.SetActive(true);
						GameR.SetGameState(GameState.PAUSE);
					}
					// This return skips the StartShowTime call at the end of the branch.
					return;
				}
				this.ShowWp();
				PlayerWeapons weapons = this.weaponObj.GetComponentInChildren<PlayerWeapons>();
				PlayerRManager.player.setCurSelectedGun((int)GameConfig.WAPPEN.GRENADES);
				StartCoroutine(weapons.SelectWeapon((int)GameConfig.WAPPEN.GRENADES + 1));
				this.updatePlayData();
			}
			else
			{
				// With grenades already selected, the button only buys more grenades.
				PropR propR = GameR.propManager.getCurSelectedGrenades();
				int count = Shop.Buy(5, propR.getPrice());
				if(count != 0)
				{
					propR.setCount(propR.getCount() + count);
					StatisticsTool.instance.consumeGoods("Coins", (count * propR.getPrice()), "pos4");
					int total = GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBullets() + GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getClips() * GameR.weaponManager.GetWeapon((int)GameConfig.WAPPEN.GRENADES).getBulletsPerClip() + count;
				
					PlayerWeapons playerWeapons =  Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
					WeaponBehavior behavior = playerWeapons.weaponOrder[GameR.weaponManager.getCurSelectedGun() + 1].GetComponent<WeaponBehavior>();
					WeaponR weaponR = GameR.weaponManager.GetCurSelectWeapon();
					weaponR.setClips(total/6,false);
					weaponR.setBullets(total%6,false);
					if(weaponR.getBullets() == 0 && weaponR.getClips() > 0)
					{
						behavior.bulletsLeft = weaponR.getBulletsPerClip();
						weaponR.setClips(weaponR.getClips()-1,false);
						behavior.ammo = weaponR.getClips();
					}
					else
					{
						behavior.bulletsLeft = weaponR.bullets;
						behavior.ammo = weaponR.getClips();
					}
					this.updatePlayData();
				}
				else if(!PlayUI.flag)
				{
					this.isBoom = true;
					this.popup01.SetActive(true);
					GameR.SetGameState(GameState.PAUSE);
				}
			}
			// Restarts the countdown coroutine, which ShowWp's StopAllCoroutines also halts.
			this.StartShowTime();
		}
		else if("Decoy".Equals(name))
		{
			PropR propR = GameR.propManager.getDecoy();
			if(propR.getCount() > 0)
			{
				// A throw inside the eggCoolTime window only shows the cooling message.
				if(Time.time - this.eggStartCoolTime <= this.eggCoolTime)
				{
					ShowMessage.msg.showMsg(GameR.Instance.GetCharStr("eCooling"));
				}
				else
				{
					// The cooldown starts before the Egg.bHasEgg check, so a press while a decoy
					// is already out restarts the cooldown without throwing or spending one.
					this.eggStartCoolTime = Time.time;
					if(!Egg.bHasEgg)
					{
						Transform trans = PlayerRManager.player.playerController.transform;
						Vector3 v3 = trans.eulerAngles;
						//置为零，否则会有点偏转
						v3.z = v3.x = 0;
						GameObject pref = GameObject.Instantiate(GameR.propManager.getDecoy().pref, trans.position, Quaternion.Euler(v3.x, v3.y, v3.z)) as GameObject;
						// The decoy gets a force of 2500 along its yaw-only forward, and
						// Egg.liveTime is set to 10.
						pref.rigidbody.AddForce(pref.transform.forward * 2500f);
				
						propR.setCount(propR.getCount() - 1);
						Egg.liveTime = 10;
				
						this.updatePlayData();
					}
				}
			}
			else
			{
				// When out of decoys it only tries to buy; unlike medkits and grenades, no ad
				// popup is offered.
				int count = Shop.Buy(5, propR.getPrice());
				if(count != 0)
				{
					propR.setCount(propR.getCount()+count);
					this.updatePlayData();
				}
			}
		}
		else if("RecommandWP".Equals(name))
		{
			TJWpUI.tJWpUIScript.ShowRecommandWp(this.curTjWeapon);
		}
		else if("NewGift".Equals(name))
		{
			NewPGiftUI.newpGiftUIScript.ShowNewPGiftUI(true);
		}
		else if("Zoom".Equals(name))
		{
			//避免在开枪与判断当前是否开镜的代码间隔的时间内开枪，故添加如下限制
			BtnClick.enableClick = false;
			
			GameSoundResPlayR.gameSoundResPlayR.SwitchShotSound();
			//避免在进行开镜转换时处于开枪过程中
			if(!bShooting)
			{
				// The scope toggles: if already sighted, ShowWp leaves it and restarts the
				// countdown; otherwise HideWp tries to enter it.
				this.bZoom = true;
				if(this.bSight)
				{
					this.ShowWp();
					StartShowTime();
				}
				else
				{
					this.HideWp();
				}
			}
		}
	}

	/// <summary>
	/// While sighted, marks bShooting, drops the scope after 0.01 seconds through ShowWpDeleay2 and
	/// restores it after the weapon's FRATES seconds through HideWpFromSniper, which clears
	/// bShooting. Outside the scope it does nothing.
	/// </summary>
	public void ShowWpFromSniper()
	{
		if(this.bSight)
		{
			this.bShooting = true;
			this.StartCoroutine(this.HideWpFromSniper());
			this.StartCoroutine(this.ShowWpDeleay2());
		}
	}

	/// <summary>
	/// ShowWp's StopAllCoroutines cancels this if a switch or zoom-out happens during the wait, so
	/// the scope is not restored afterwards.
	/// </summary>
	public IEnumerator HideWpFromSniper()
	{
		yield return new WaitForSeconds(GameR.weaponManager.GetCurSelectWeapon().FRATES);

		this.cameraFovS.gameObject.SetActive(true);
		bigAimObj.SetActive(true);
		this.bSight = true;
		this.slight.SetActive(true);
		//隐藏手枪的位置不隐藏任意位置，只隐藏武器
		PlayerWeapons PlayerWeaponsComponent = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
    	WeaponBehavior wb = PlayerWeaponsComponent.weaponOrder[GameR.weaponManager.getCurSelectedGun()+1].GetComponent<WeaponBehavior>(); 
    	wb.weaponMesh.SetActive(false);
		// Zoom FOV rises linearly with the slider over a span of 37 above fovmin: slider 0 gives
		// fovmin and 0.5 gives fovmin + 18.5.
		wb.zoomFOV = this.cameraFovS.sliderValue * 37f + GameR.fovmin;
		this.bShooting = false;
	}

	/// <summary>
	/// Leaves the scope, shows the arms and weapon mesh and sets zoomFOV back to 60.
	/// StopAllCoroutines first cancels any pending scope coroutine and the countdown, and
	/// StartShowTime at the end restarts the countdown.
	/// </summary>
	public void ShowWp()
	{
		StopAllCoroutines();
		Arms.SetActive(true);
		this.cameraFovS.gameObject.SetActive(false);
		bigAimObj.SetActive(false);
		this.bSight = false;
		this.slight.SetActive(false);
		Debug.Log(Camera.main.transform.GetComponent<CameraKick>().weaponObj);
		PlayerWeapons PlayerWeaponsComponent = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
    	WeaponBehavior wb = PlayerWeaponsComponent.weaponOrder[GameR.weaponManager.getCurSelectedGun()+1].GetComponent<WeaponBehavior>(); 
    	wb.zoomFOV = 60f;
    	wb.weaponMesh.SetActive(true);
    	
    	this.bShooting = false;
		StartShowTime();
	}

	/// <summary>
	/// Drops the scope shortly after a shot. Unlike ShowWp it stops no coroutines and leaves Arms
	/// alone, so the pending HideWpFromSniper still restores the scope.
	/// </summary>
	public IEnumerator ShowWpDeleay2()
	{
		yield return new WaitForSeconds(0.01f);
    	this.cameraFovS.gameObject.SetActive(false);
		bigAimObj.SetActive(false);
    	this.bSight = false;
		this.slight.SetActive(false);
    	PlayerWeapons PlayerWeaponsComponent = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();      
    	WeaponBehavior wb = PlayerWeaponsComponent.weaponOrder[GameR.weaponManager.getCurSelectedGun()+1].GetComponent<WeaponBehavior>(); 
    	wb.zoomFOV = 60f;
    	wb.weaponMesh.SetActive(true);
	}

	/// <summary>
	/// Same reset as ShowWpDeleay2, without the delay.
	/// </summary>
	private void ShowWpDeleay()
	{
		this.cameraFovS.gameObject.SetActive(false);
		bigAimObj.SetActive(false);
		this.bSight = false;
		this.slight.SetActive(false);
		PlayerWeapons PlayerWeaponsComponent = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();      
    	WeaponBehavior wb = PlayerWeaponsComponent.weaponOrder[GameR.weaponManager.getCurSelectedGun()+1].GetComponent<WeaponBehavior>(); 
    	wb.zoomFOV = 60f;
    	wb.weaponMesh.SetActive(true);
	}

	public void HideWp()
	{
		// Only enters the scope when not already sighted and the current gun is a sniper; for
		// other weapons the zoom press changes nothing here.
		if (!bSight && GameR.weaponManager.isSniper(PlayerRManager.player.curSelectedGun))
		{
			this.cameraFovS.gameObject.SetActive(true);
			Arms.SetActive(false);
			
			bigAimObj.SetActive(true);
			this.bSight = true;
			this.slight.SetActive(true);
			Debug.Log(Camera.main.transform.GetComponent<CameraKick>().weaponObj);
			PlayerWeapons PlayerWeaponsComponent = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
	    	WeaponBehavior wb = PlayerWeaponsComponent.weaponOrder[GameR.weaponManager.getCurSelectedGun()+1].GetComponent<WeaponBehavior>(); 
	    	wb.weaponMesh.SetActive(false);
	    	wb.zoomFOV = this.cameraFovS.sliderValue * 37f + GameR.fovmin;
		}
	}

	/// <summary>
	/// Switches to the weapon stored in curTjWeapon.
	/// </summary>
	public void UnlockWeaponCallback()
	{
		GameR.weaponManager.SwitchWeapon(this.curTjWeapon);
		this.ShowTjWeapon();
	}

	public void ShowTjWeapon()
	{
	}

	/// <summary>
	/// Opening resumes play, shows the quick-task panel for level 2 or below (HideYDPanel hides it
	/// after 8 seconds) and reads the decoy and grenade powers as cooldown lengths. It also shows
	/// the decoy cooldown only in ZombieMode. Closing just hides the HUD root.
	/// </summary>
	public void ShowPlay(bool bShow)
	{
		if(bShow)
		{
			GameR.SetGameState(GameState.GAMEPLAY);
			if(GangsterManagerS.curSelectLevel > 2)
			{
				this.ydPanel.SetActive(false);
			}
			else
			{
				this.ydPanel.SetActive(true);
				Invoke("HideYDPanel", 8f);
			}
			this.playUI.SetActive(true);
			//发送震动数据开始
			QDT.qdt.showShadyStart();
			
				this.cameraFovS.gameObject.SetActive(false);
				bigAimObj.SetActive(false);
			
			this.eggCoolTime = GameR.propManager.getDecoy().getPower();
			gCoolTime = GameR.propManager.getCurSelectedGrenades().getPower();
			// A power of 30 gives eggCoolTime2 = 1/30; a power of 0 makes the float division yield
			// infinity.
			this.eggCoolTime2 = 1f / this.eggCoolTime;
			this.gCoolTime2 = 1f / gCoolTime;
			if(GameR.modeManager.curMode == GameMode.ZombieMode)
			{
				this.eggCool.transform.parent.gameObject.SetActive(true);
			}
			else{
				this.eggCool.transform.parent.gameObject.SetActive(false);
			}
			this.ShowTjWeapon();
			
			updatePlayData();
		}
		else
		{
			this.playUI.SetActive(false);
		}
	}

	public void HideYDPanel()
	{
		this.ydPanel.SetActive(false);
	}

	/// <summary>
	/// Recomputes the selected weapon's zoomFOV from the current slider value, using the same
	/// mapping as HideWp.
	/// </summary>
	public void DoCameraFovS()
	{
		PlayerWeapons PlayerWeaponsComponent = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
    	WeaponBehavior wb = PlayerWeaponsComponent.weaponOrder[GameR.weaponManager.getCurSelectedGun()+1].GetComponent<WeaponBehavior>(); 
    	wb.zoomFOV = this.cameraFovS.sliderValue * 37f + GameR.fovmin;
	}

	/// <summary>
	/// Stopping by name before starting keeps a single ShowTime running; the string forms of both
	/// calls must match for the stop to take effect.
	/// </summary>
	public void StartShowTime()
	{
		this.StopCoroutine("ShowTime");
		this.StartCoroutine("ShowTime");
	}

	/// <summary>
	/// Lets the first time-out revive offer the video button and every later one only the paid
	/// button.
	/// </summary>
	private bool isFirstRevive4Time = true;

	/// <summary>
	/// Seconds left on the sniper timer, written each tick by ShowTime and added to 60 by the
	/// health revives.
	/// </summary>
	public int residueTime;

	/// <summary>
	/// Ticks once per second. It stops as soon as the state is not GAMEPLAY (pause, revive, popup)
	/// or the computed time has fallen below zero, which is why every resume path calls
	/// StartShowTime. ilt starts at 1 so the first pass always runs.
	/// </summary>
	private IEnumerator ShowTime()
	{
		int ilt = 1;
		while(true)
		{
			if(ilt >= 0)
			{
				if(GameR.gameState == GameState.GAMEPLAY)
				{
					switch(GameR.modeManager.curMode)
					{
						case GameMode.SniperMode:
							// Remaining whole seconds: a limit of 60 with 12.7 seconds played
							// gives (int)47.3 = 47.
							ilt = (int)(GangsterManagerS.timeLimit - (Time.time - GangsterManagerS.playTime));
							this.leftTime.text = string.Empty + ilt;
							this.residueTime = ilt;
							if(ilt <= 0)
							{
								// Switching to REVIVE makes the next tick leave the loop, so the
								// panel opens once. It also releases the fire button and clears
								// any level-up effect.
								GameR.SetGameState(GameState.REVIVE);
								FireBtnClick.bPressedFireBtn = false;
								ReviveObj.SetActive(true);
								LvupSet(false);
								bloodReviveObj.SetActive(false);
								timeReviveObj.SetActive(true);
								timeVedioReviveBtnObj.SetActive(isFirstRevive4Time);
								timePriceReviveBtnObj.SetActive(!isFirstRevive4Time);
								if(isFirstRevive4Time)
								{
									isFirstRevive4Time = false;
								}
							}
							break;
						
						case GameMode.BreakBomb:
							// Bomb and hostage modes have no time revive: reaching zero ends the
							// match as a loss.
							ilt = (int)(BreakBombModeManager.timeLimit - (Time.time - BreakBombModeManager.playTime));
							this.leftTime.text = string.Empty + ilt;
							if(ilt <= 0)
							{
								GameR.gameManager.bGameOver = true; //先激活游戏结束标记,防止心跳包丢失
								GameR.gameManager.bWin = false;
								OverUI.overUIScript.ShowGameOver(1);
							}
							break;
						
						case GameMode.HostageRescue:
							ilt = (int)(HostageRescueModeManager.timeLimit - (Time.time - HostageRescueModeManager.playTime));
							this.leftTime.text = string.Empty + ilt;
							if(ilt <= 0)
							{
								GameR.gameManager.bGameOver = true; //先激活游戏结束标记,防止心跳包丢失
								GameR.gameManager.bWin = false;
								OverUI.overUIScript.ShowGameOver(1);
							}
							break;
					}
					// Modes without a timer still loop here each second without touching leftTime.
					yield return new WaitForSeconds(1.0f);
					continue;
				}
				
				Debug.Log("+++break");
				break;
			}
			yield break;
		}
		
		this.StopCoroutine("ShowTime");
	}

	
}
