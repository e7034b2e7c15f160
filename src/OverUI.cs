/*
 * Runs the end-of-round results panel and its buttons. ShowGameOver is the entry point. It plays
 * the win or lose sound and sets GameR's state to QGAMEOVER. On a win it raises the saved unlocked
 * level, then it wears the selected armor and gloves and schedules ShowQOver after DelayTime.
 * ShowQOver fills the labels from the current mode's static manager, credits coins, awards stars
 * by hit accuracy and advances that mode's curSelectLevel on a win. ResponseQOverBtn then restarts
 * the scene, moves to the next level, or loads LScene asynchronously, with OnGUI releasing
 * activation once loading reaches 0.9.
 */
using UnityEngine;
using System.Collections;

public class OverUI : MonoBehaviour {
	
	public GameObject qOver;
	public UILabel kills;
	public UILabel headShots;
	public UILabel time;
	public UILabel reward;
	public GameObject levelObj;
	public UILabel level;
	public GameObject nextLevelBtn;
	
	private bool btnEnable;	
	
	public UILabel result;
	public UILabel mode;
	/// <summary>
	/// Set in Start so other scripts can reach the panel through this static field.
	/// </summary>
	public static OverUI overUIScript = null;
	
	private GameObject go1 = null;
	private GameObject go2 = null;
	private GameObject go3 = null;
	
	public GameObject[] starsParent;
	/// <summary>
	/// Three star objects indexed 0 to 2; ClearAllStars and star1 to star3 need at least three
	/// entries.
	/// </summary>
	public GameObject[] stars;
	
	public GameObject starBg;

	/// <summary>
	/// Scene loaded in the background when the player leaves to the menu.
	/// </summary>
	public static string LScene = "UI2";

	public UISlider slider;

	public GameObject rankObj;
	public GameObject giftPacksObj;
	public GameObject loadDataObj;
	public GameObject GetFreeCoinsObj;

	/// <summary>
	/// Hides the panel and loading overlay at scene start; nothing is shown until ShowGameOver
	/// runs.
	/// </summary>
	void Start(){
		qOver.SetActive(false);
		overUIScript = this;
		loadDataObj.SetActive(false);
	}
	
	void ClearAllStars(){
		stars[0].SetActive(false);
		stars[1].SetActive(false);
		stars[2].SetActive(false);
	}
	
	/// <summary>
	/// star1, star2, star3 and ShowCBtn are called through Invoke by name string, so renaming any
	/// of them stops the timed reveal without a compile error.
	/// </summary>
	public void star1(){
		stars[0].SetActive(true);
	}

	public void star2(){
		stars[1].SetActive(true);
	}
	
	public void star3(){
		stars[2].SetActive(true);
	}

	/// <summary>
	/// Stores the load operation in GameR.async with activation held back, so Unity stops the load
	/// at 0.9 progress until CompleteSlider allows activation; OnGUI watches for that point.
	/// </summary>
	IEnumerator loadScene() {
		GameR.async = Application.LoadLevelAsync(LScene);
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;
	}
	
	void Update () {
	}
			
	/// <summary>
	/// Ignored while state is PROGRESS, so no other button acts once a scene load has begun; the
	/// pressed button is identified by the string in BtnClick.btnname.
	/// </summary>
	public void ResponseQOverBtn(){
		if (GameR.gameState != GameState.PROGRESS) {
			string btnName = BtnClick.btnname;
			switch (btnName) {
			case "RestartBtn":		
				PlayUI.flag=false;
				qOver.SetActive(false);
				PlayerRManager.player.blood=100;
				// ShowQOver has already advanced the mode's level counter after a win, so
				// restarting steps it back to replay the same level; e.g. winning level 4 leaves
				// the counter at 5 and this returns it to 4.
				if(GameR.gameManager.bWin){//赢了切换关卡
					switch(GameR.modeManager.curMode){
						case GameMode.SniperMode:
							GangsterManagerS.curSelectLevel--;
							break;
						case GameMode.BreakBomb:
							BreakBombModeManager.curSelectLevel--;
							break;
						case GameMode.HostageRescue:
							HostageRescueModeManager.curSelectLevel--;
							break;
						case GameMode.ZombieMode:
							ZombieQModeManager.curSelectLevel--;
							break;
					}
				}
				// Reloading the active scene starts the round again with whatever level counter is
				// now set.
				Application.LoadLevel(Application.loadedLevel);
				break;
			case "MenuBtn":	
				PlayUI.flag=false;
				ClearAllStars();
				// Stars are cleared before leaving, and the load coroutine starts before
				// ShowProgressUI so GameR.async exists when OnGUI begins reading it.
				GameR.gameManager.AddYDCount();
				StartCoroutine (loadScene ());
				ShowProgressUI();
				break;
			// Unlike RestartBtn there is no decrement, so the counter already advanced in
			// ShowQOver picks the next level on reload.
			case "NextLevelBtn":
				PlayUI.flag=false;
				qOver.SetActive(false);
				PlayerRManager.player.blood=100;
				Application.LoadLevel(Application.loadedLevel);
				break;
			case "RateBtn":	
				U3dCallAndroid.rateGame();
				break;
			case "ShareBtn":	 
				U3dCallAndroid.ShareOther();
				break;
			case "RankBtn":	 
				// Opens the gift pack panel, tagging the purchase position as "pos6".
				BuyBigGiftPacks.position = "pos6";
				giftPacksObj.SetActive(true);
				break;
			case "MoreBtn":	
				U3dCallAndroid.ShowMoreGames();
				break;
			case "GetFreeCoins":	
				// After the video reward the player gets twice the round reward on top of what
				// ShowQOver credited, so the label shows three times it; e.g. reward 100 shows 300
				// with 200 added. The collider is then disabled and the "hide" child shown, so it
				// can be claimed once per win; ShowGameOver re-enables it.
				AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd03,()=>{
					reward.text = string.Empty + (GameManagerR.rewardCoins*3);
					PlayerRManager.player.setCoins(PlayerRManager.player.coins+GameManagerR.rewardCoins*2);
					ShowMessage.msg.showMsg(string.Format(GameR.Instance.GetCharStr("Get1000Coins"),GameManagerR.rewardCoins*2));
					PlayUI.playUIScript.updatePlayData();
					GetFreeCoinsObj.SetActive(failTopObj);
					GetFreeCoinsObj.GetComponent<BoxCollider>().enabled = false;
					GetFreeCoinsObj.transform.FindChild("hide").gameObject.SetActive(true);
				});
				break;
			case "Sure":	
			// The loading overlay covers the purchase of product 3; success adds 2000 coins,
			// activates weapons 3 and 2 and hides rankObj, failure only removes the overlay. The
			// gift panel closes at once without waiting for either callback.
			loadDataObj.SetActive(true);
				PaymentTool.PurchaseProduct(3,"pos6",()=>{
					loadDataObj.SetActive(false);
					PlayerRManager.player.setCoins(PlayerRManager.player.coins+2000);
					ShowMessage.msg.showMsg(string.Format(GameR.Instance.GetCharStr("Get1000Coins"),2000));
					WeaponR gun=GameR.weaponManager.GetWeapon(3);
					gun.setActive(true, false);
					WeaponR sniper=GameR.weaponManager.GetWeapon(2);
					sniper.setActive(true, false);
					rankObj.SetActive(false);
				},()=>{
					loadDataObj.SetActive(false);
				});
				giftPacksObj.SetActive(false);
				break;
			case "Close":	
				giftPacksObj.SetActive(false);
				break;
			} 
		}
	}
	
	/// <summary>
	/// Reached through Invoke from ShowGameOver after DelayTime; the star background appears only
	/// on a win.
	/// </summary>
	void ShowQOver(){		
		StatisticsTool.instance.endGameLevels(GameR.mapManager.curMapIndex, GangsterManagerS.curSelectLevel);
		QDT.qdt.ShowResult(false, false);
		btnEnable = false;
		ClearAllStars();
		GameR.gameManager.ClearEffect();
		
		qOver.SetActive(true);
		slider.gameObject.SetActive(false);
				
		if(GameR.gameManager.bWin){
			starBg.SetActive(true);
		}else{
			starBg.SetActive(false);
		}
		
		PlayerRManager.player.addKillCount(GangsterManagerS.gCountKilled_DefaultMode);
		
		switch(GameR.modeManager.curMode){
			case GameMode.SniperMode:
				kills.text = string.Empty + GangsterManagerS.gCountKilled_DefaultMode;
				headShots.text = string.Empty + GangsterManagerS.headshots;
				// Elapsed round time in whole seconds, cut down by the int cast; e.g. 75.8 seconds
				// since playTime shows 75.
				time.text = string.Empty + (int)(Time.time - GangsterManagerS.playTime);
				reward.text = string.Empty + GameManagerR.rewardCoins;
				levelObj.SetActive(true);
				PlayerRManager.player.setCoins(PlayerRManager.player.coins+GameManagerR.rewardCoins);
				// The label is written before the increment, so it shows the level just played
				// while the counter then points at the next one.
				level.text = "L"+GangsterManagerS.curSelectLevel;	
				if(GameR.gameManager.bWin){//赢了切换关卡
					GangsterManagerS.curSelectLevel++;
				}
				break;
			case GameMode.CompetitiveMode:
			case GameMode.KnifeMode:
				kills.text = string.Empty + GangsterQModeManager.killedCount;
				headShots.text = string.Empty + GangsterQModeManager.headshots;
				time.text = string.Empty + (int)(Time.time - GangsterQModeManager.playTime);
				int rewardCoins = GameManagerR.rewardCoins;	
				if(GameR.modeManager.curMode == GameMode.CompetitiveMode){
					reward.text = string.Empty + rewardCoins;
					PlayerRManager.player.setCTJ(GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
				}else if(GameR.modeManager.curMode == GameMode.SniperMode){
					reward.text = string.Empty + rewardCoins;
					PlayerRManager.player.setSTJ(GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
				}else if(GameR.modeManager.curMode == GameMode.KnifeMode){
					reward.text = string.Empty + rewardCoins;
					PlayerRManager.player.setKTJ(GameR.gameManager.bWin, GangsterQModeManager.killedCount, GangsterQModeManager.headshots);
				}
				levelObj.SetActive(false);
				PlayerRManager.player.setCoins(PlayerRManager.player.coins+rewardCoins);
				// Stars come from accuracy shoothited/shootCount: above 0.7 gives three, above 0.5
				// up to 0.7 two, anything lower one; e.g. 18 hits of 24 shots is 0.75, three
				// stars. Stars appear one second apart and ShowCBtn follows one second after the
				// last.
				if(GameR.gameManager.bWin){
					PlayerR competitivePlayer=PlayerRManager.player;
					float competitivePrecise = (float)competitivePlayer.shoothited/(float)competitivePlayer.shootCount;
					if(competitivePrecise>0.7f){
						Invoke("star1",1.0f);
						Invoke("star2",2.0f);
						Invoke("star3",3.0f);
						Invoke("ShowCBtn",4.0f);
					}else if(competitivePrecise<=0.7f && competitivePrecise>0.5f){
						Invoke("star1",1.0f);
						Invoke("star2",2.0f);
						Invoke("ShowCBtn",3.0f);
					}else{
						Invoke("star1",1.0f);
						Invoke("ShowCBtn",2.0f);
					}
				}else{
					Invoke("ShowCBtn",1.0f);
				}
				break;
			case GameMode.ZombieMode:
					kills.text = string.Empty + ZombieQModeManager.killedCount;
					headShots.text = string.Empty + ZombieQModeManager.headshots;
					time.text = string.Empty + (int)(Time.time - ZombieQModeManager.playTime);
					reward.text = string.Empty + GameManagerR.rewardCoins;
					levelObj.SetActive(true);
					PlayerRManager.player.setCoins(PlayerRManager.player.coins+GameManagerR.rewardCoins);
					level.text = "L:"+ZombieQModeManager.curSelectLevel;	
				if(GameR.gameManager.bWin){//赢了切换关卡
					
					PlayerR playet=PlayerRManager.player;
					float precise = (float)playet.shoothited/(float)playet.shootCount;
					Debug.Log(playet.shoothited);
					Debug.Log(playet.shootCount);
					int starNum = 0;
					Debug.Log("score:"+precise);
					if(precise>0.7f){
						starNum=3;
						Invoke("star1",1.0f);
						Invoke("star2",2.0f);
						Invoke("star3",3.0f);
						Invoke("ShowCBtn",4.0f);
					}else if(precise<=0.7f && precise>0.5f){
						starNum=2;
						Invoke("star1",1.0f);
						Invoke("star2",2.0f);
						Invoke("ShowCBtn",3.0f);
					}else{
						starNum=1;
						Invoke("star1",1.0f);
						Invoke("ShowCBtn",2.0f);
					}
					 // Only the best star count is kept per mode, map slot (curMapIndex-1) and
					 // level; e.g. a stored 2 is not replaced by a new 1. This runs before the
					 // increment so the stars belong to the level just played.
					 int lastStarNum = GameR.modeManager.getStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex-1, ZombieQModeManager.curSelectLevel);//上次记录的星星个数
					if(starNum>lastStarNum){//如果星星比上次多，则保存星星
						GameR.modeManager.setStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex-1, ZombieQModeManager.curSelectLevel, starNum);
					}
					ZombieQModeManager.curSelectLevel++;
				}else{
					Invoke("ShowCBtn",1.0f);
				}
				break;
			case GameMode.EliteMode:
				kills.text = string.Empty + EliteQModeManager.killedCount;
				headShots.text = string.Empty + EliteQModeManager.headshots;
				time.text = string.Empty + (int)(Time.time - EliteQModeManager.playTime);
				reward.text = string.Empty + GameManagerR.rewardCoins;
				levelObj.SetActive(false);
				PlayerRManager.player.setCoins(PlayerRManager.player.coins+GameManagerR.rewardCoins);
				PlayerRManager.player.setETJ(GameR.gameManager.bWin, EliteQModeManager.killedCount, EliteQModeManager.headshots);
				Invoke("ShowCBtn",1.0f);
				break;
			case GameMode.BreakBomb:
				kills.text = string.Empty + BreakBombModeManager.killedCount;
				headShots.text = string.Empty + BreakBombModeManager.headshots;
				time.text = string.Empty + (int)(Time.time - BreakBombModeManager.playTime);
				reward.text = string.Empty + GameManagerR.rewardCoins;
				levelObj.SetActive(true);
				PlayerRManager.player.setCoins(PlayerRManager.player.coins+GameManagerR.rewardCoins);
				level.text = "L"+BreakBombModeManager.curSelectLevel;
				if(GameR.gameManager.bWin){
					PlayerR bombPlayer=PlayerRManager.player;
					float bombPrecise = (float)bombPlayer.shoothited/(float)bombPlayer.shootCount;
					Debug.Log(bombPlayer.shoothited);
					Debug.Log(bombPlayer.shootCount);
					int bombStarNum = 0;
					Debug.Log("score:"+bombPrecise);
					// In this mode three stars are also given when no shot hit, besides accuracy
					// above 0.7.
					if(bombPrecise>0.7f || bombPlayer.shoothited==0){
						bombStarNum=3;
						Invoke("star1",1.0f);
						Invoke("star2",2.0f);
						Invoke("star3",3.0f);
						Invoke("ShowCBtn",4.0f);
					}else if(bombPrecise<=0.7f && bombPrecise>0.5f){
						bombStarNum=2;
						Invoke("star1",1.0f);
						Invoke("star2",2.0f);
						Invoke("ShowCBtn",3.0f);
					}else{
						bombStarNum=1;
						Invoke("star1",1.0f);
						Invoke("ShowCBtn",2.0f);
					}
					int bombLastStarNum = GameR.modeManager.getStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex-1, BreakBombModeManager.curSelectLevel);//上次记录的星星个数
					if(bombStarNum>bombLastStarNum){//如果星星比上次多，则保存星星
						GameR.modeManager.setStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex-1, BreakBombModeManager.curSelectLevel, bombStarNum);
					}
					BreakBombModeManager.curSelectLevel++;
				}else{
					Invoke("ShowCBtn",1.0f);
				}
				break;
			case GameMode.HostageRescue:
				kills.text = string.Empty + HostageRescueModeManager.killedCount;
				headShots.text = string.Empty + HostageRescueModeManager.headshots;
				time.text = string.Empty + (int)(Time.time - HostageRescueModeManager.playTime);
				reward.text = string.Empty + GameManagerR.rewardCoins;
				levelObj.SetActive(true);
				PlayerRManager.player.setCoins(PlayerRManager.player.coins+GameManagerR.rewardCoins);
				level.text = "L"+HostageRescueModeManager.curSelectLevel;
				if(GameR.gameManager.bWin){
					PlayerR hostagePlayer=PlayerRManager.player;
					float hostagePrecise = (float)hostagePlayer.shoothited/(float)hostagePlayer.shootCount;
					Debug.Log(hostagePlayer.shoothited);
					Debug.Log(hostagePlayer.shootCount);
					int hostageStarNum = 0;
					Debug.Log("score:"+hostagePrecise);
					// Same star rule as bomb mode: three stars when accuracy is above 0.7 or when
					// no shot hit.
					if(hostagePrecise>0.7f || hostagePlayer.shoothited==0){
						hostageStarNum=3;
						Invoke("star1",1.0f);
						Invoke("star2",2.0f);
						Invoke("star3",3.0f);
						Invoke("ShowCBtn",4.0f);
					}else if(hostagePrecise<=0.7f && hostagePrecise>0.5f){
						hostageStarNum=2;
						Invoke("star1",1.0f);
						Invoke("star2",2.0f);
						Invoke("ShowCBtn",3.0f);
					}else{
						hostageStarNum=1;
						Invoke("star1",1.0f);
						Invoke("ShowCBtn",2.0f);
					}
					int hostageLastStarNum = GameR.modeManager.getStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex-1, HostageRescueModeManager.curSelectLevel);//上次记录的星星个数
					if(hostageStarNum>hostageLastStarNum){//如果星星比上次多，则保存星星
						GameR.modeManager.setStars(GameR.modeManager.curMode, GameR.mapManager.curMapIndex-1, HostageRescueModeManager.curSelectLevel, hostageStarNum);
					}
					HostageRescueModeManager.curSelectLevel++;
				}else{
					Invoke("ShowCBtn",1.0f);
				}
				break;
		}
		
		// Hides the in-game UI now that results are shown.
		PlayUI.playUIScript.ShowPlay(false);
		
		ShowRateDelay();
	}
	
	void EnableBtn(){
		btnEnable = true;
	}
	
	/// <summary>
	/// While the stored count is below 3, each call shows the rating prompt and adds one, so the
	/// prompt appears on the first three results only.
	/// </summary>
	void ShowRateDelay(){
		if(PlayerRManager.player.rateCount<3){//不超过3次
            PlayRateFps1.playRateScript.ShowPlayRate();
            PlayerRManager.player.AddRateCount();//次数加1
		}
	}
	
	/// <summary>
	/// reason 1 labels a loss as "TIME UP"; any other value on a loss shows "YOU FAIL".
	/// </summary>
	public void ShowGameOver(int reason){
		PlayUI.playUIScript.LvupSet(false);//隐藏升级面板
		QDT.qdt.showShadyEnd();

		//游戏胜利
		if (GameR.gameManager.bWin) {
			GamePlayR.gameSoundResPlay.PlayWin();
		} else {
			GamePlayR.gameSoundResPlay.PlayLost();
		}
		
		// Win decorations are hidden first and switched back on below only when the round was won.
		bg1.SetActive(false);
		font1.SetActive(false);
		icon1.SetActive(false);
		coin1.SetActive(false);
		// Marks the guide as finished whenever it is not already 1; PauseUI's Exit sets it to -1
		// instead.
		if (PlayerPrefs.GetInt("isguideover", 0) != 1) {
			PlayerPrefs.SetInt("isguideover", 1);
		}
		FireBtnClick.bPressedFireBtn = false;
		GameR.SetGameState(GameState.QGAMEOVER);
		loadDataObj.SetActive(false);
		if(!GameR.gameManager.bWin){
			// On a loss the weapon offer is shown only while weapon 3, the one the "Sure" purchase
			// activates, is inactive.
			rankObj.SetActive(!GameR.weaponManager.GetWeapon(3).active);
		}
		GetFreeCoinsObj.SetActive(GameR.gameManager.bWin);
		winTopObj.SetActive(GameR.gameManager.bWin);
		failTopObj.SetActive(!GameR.gameManager.bWin);
		// Schedules the full-screen ad after GameR.Instance.OverAdDelay.
		StartCoroutine(AdTool.ShowAdAndVideoDelay(AdTool.AdShowType.TableScreenAd04,GameR.Instance.OverAdDelay));
		if(GameR.gameManager.bWin){//赢
			bg1.SetActive(true);
			font1.SetActive(true);
			icon1.SetActive(true);
			coin1.SetActive(true);
			result.text = "YOU WIN!";
			result.color = Color.green;
			GetFreeCoinsObj.GetComponent<BoxCollider>().enabled = true;
			GetFreeCoinsObj.transform.FindChild("hide").gameObject.SetActive(false);
			// The stored highest level for the mode on this map rises by one when the played level
			// reaches it; e.g. stored 3 and played 3 store 4, replaying level 2 changes nothing.
			// This runs before ShowQOver increments curSelectLevel, so it compares the level just
			// played.
			int modeCurLevel = 1;
			switch(GameR.modeManager.curMode){
				case GameMode.SniperMode:
					modeCurLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex-1);
					if(GangsterManagerS.curSelectLevel>=modeCurLevel){
						GameR.modeManager.setSniperModeLevel(GameR.mapManager.curMapIndex-1, modeCurLevel+1);
					}
					levelObj.SetActive(true);
					level.text = "L"+GangsterManagerS.curSelectLevel;
					nextLevelBtn.SetActive(true);
					break;
				case GameMode.BreakBomb:
					modeCurLevel = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex-1);
					if(BreakBombModeManager.curSelectLevel>=modeCurLevel){
						GameR.modeManager.setBombBreakModeLevel(GameR.mapManager.curMapIndex-1, modeCurLevel+1);
					}
					levelObj.SetActive(true);
					level.text = "L"+BreakBombModeManager.curSelectLevel;
					nextLevelBtn.SetActive(true);
					break;
				case GameMode.HostageRescue:
					modeCurLevel = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex-1);
					if(HostageRescueModeManager.curSelectLevel>=modeCurLevel){
						GameR.modeManager.setHostageRescueModeLevel(GameR.mapManager.curMapIndex-1, modeCurLevel+1);
					}
					levelObj.SetActive(true);
					level.text = "L"+HostageRescueModeManager.curSelectLevel;
					nextLevelBtn.SetActive(true);
					break;
				case GameMode.CompetitiveMode:
					levelObj.SetActive(false);
					nextLevelBtn.SetActive(false);
					break;
				case GameMode.ZombieMode:
					 	// Zombie progress uses one mode-wide value instead of a per-map one and is
					 	// set to the played level plus one; the level label and next button are
					 	// left as they were.
					 	if(ZombieQModeManager.curSelectLevel>=GameR.modeManager.zombieModeLevel){
						GameR.modeManager.SetZombieModeLevel(ZombieQModeManager.curSelectLevel+1);
						}
					
					break;
				// Any mode not listed above hides the level label and next-level button.
				default:	//对战模式
					levelObj.SetActive(false);
					nextLevelBtn.SetActive(false);
					break;
			}
		}else{
			if (reason == 1) {
				result.text = "TIME UP";
				result.color = Color.red;
			} else{
				result.text = "YOU FAIL";
				result.color = Color.gray;
			}
			nextLevelBtn.SetActive(false);
		}
		
		// Each finished round takes one durability from the selected armor and gloves while their
		// count is above 0; when durability reaches 0 or below one unit is used up, e.g.
		// durability 1 and count 2 become 0 and 1.
		PropR armor = GameR.propManager.getCurSelectedArmor();
		if (armor.getCount()>0) {
			armor.setDamage(armor.getDamage()-1, false);
			if (armor.getDamage()<=0) {
				armor.setCount(armor.getCount()-1, false);
			}
			Debug.Log("armor.getDamage():"+armor.getDamage());
		}
		PropR gloves = GameR.propManager.getCurSelectedGloves();
		if (gloves.getCount()>0) {
			gloves.setDamage(gloves.getDamage()-1, false);
			if (gloves.getDamage()<=0) {
				gloves.setCount(gloves.getCount()-1, false);
			}
			Debug.Log("gloves.getDamage():"+gloves.getDamage());
		}
		// The results panel is filled only after DelayTime seconds.
		Invoke("ShowQOver",DelayTime);
	}
	
	private void ShowCBtn(){
		
		
	}
	
	/// <summary>
	/// While loading, mirrors load progress on the slider; at 0.9, where the held-back load stops,
	/// it fills the bar and calls CompleteSlider 0.1 seconds later. OnGUI can run several times, so
	/// the Invoke may be queued more than once, each only setting the same flag.
	/// </summary>
	void OnGUI(){
	    if (GameR.gameState == GameState.PROGRESS) {
	       slider.value = GameR.async.progress;
				if (GameR.async.progress >= 0.9f || GameR.async.isDone) {
						Invoke ("CompleteSlider", 0.1f);
						slider.value = 1.0f;
				}

		}
	}
		
	public void CompleteSlider(){
		GameR.async.allowSceneActivation = true;
	}

	/// <summary>
	/// Must follow the start of loadScene, because entering PROGRESS makes OnGUI read GameR.async.
	/// </summary>
	public void ShowProgressUI() {
			GameR.SetGameState(GameState.PROGRESS);
			slider.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Header objects toggled opposite each other by the round result.
	/// </summary>
	public GameObject winTopObj;
	public GameObject failTopObj;

	/// <summary>
	/// Win-only decorations, shown together only after a win.
	/// </summary>
	public GameObject bg1;
	public GameObject icon1;
	public GameObject font1;
	public GameObject coin1;

	/// <summary>
	/// Seconds between ShowGameOver and the filled results panel.
	/// </summary>
	public float DelayTime = 0.0f;

}
