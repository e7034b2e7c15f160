/*
 * Runs the pause menu. ShowQPause freezes time with timeScale 0, sets state PAUSE and maps the
 * sensitivity and smooth-speed settings onto sliders. PauseBtnResponse acts on BtnClick.btnname:
 * Resume restores time and saves the settings, Exit loads LScene asynchronously with the same 0.9
 * handoff as the results panel, and the remaining buttons run ad and coin offers or restart the
 * round clock.
 */
using UnityEngine;
using System.Collections;

public class PauseUI : MonoBehaviour {
		
	public GameObject qPause;
	
	private GameState preState;
	
	public UISlider sensitivity;
	public UISlider smoothSpeedSlider;
	public UILabel sensitivityValue;
	public UILabel smoothSpeedLabel;

	public TweenScale ts;
	
	public static PauseUI pauseUIScript = null;

	public UISlider slider;	

	public static string LScene = "UI2";

	void Start(){
		pauseUIScript = this;
		qPause.SetActive(false);
	}
	
	void Update () {
	}	
	
	public void ShowQPause(){
		ts.ResetToBeginning ();
		ts.PlayForward ();
		// Freezes scaled time; Resume and Exit are the branches that set it back to 1.
		Time.timeScale = 0.0f;
		preState = GameR.gameState;
		GameR.SetGameState(GameState.PAUSE);		
		
		// Slider = value*0.5-0.1 is the inverse of SensitivityChange's (slider+0.1)*2; e.g.
		// sensitivity 1.0 puts the slider at 0.4, and a slider from 0 to 1 covers 0.2 to 2.2.
		sensitivity.value = GameR.sensitivityValue * 0.5f - 0.1f;
		string tempStr = string.Format ("{0:F}", GameR.sensitivityValue);
		sensitivityValue.text = string.Empty + tempStr;
		
		smoothSpeedSlider.value = GameR.smoothSpeed * 0.5f - 0.1f;			
		string tempStr1 = string.Format ("{0:F}", GameR.smoothSpeed);
		smoothSpeedLabel.text = string.Empty + tempStr1;
		
		qPause.SetActiveRecursively(true);

		slider.gameObject.SetActive(false);
	}
	
	
	public void SensitivityChange(){
		GameR.sensitivityValue = (sensitivity.value + 0.1f) * 2;
		string tempStr = GameR.sensitivityValue.ToString("0.00");
		sensitivityValue.text = string.Empty + tempStr;
	}
	
	public void SmoothSpeedChange(){
		GameR.smoothSpeed = (smoothSpeedSlider.value + 0.1f) * 2;	
		smoothSpeedLabel.text = string.Empty + GameR.smoothSpeed.ToString("0.00");
	}
	
	public void PauseBtnResponse(){
		if (GameR.gameState != GameState.PROGRESS) {
			string btnName = BtnClick.btnname;
			
			if ("Resume".Equals(btnName)) {				
				Time.timeScale = 1.0f;
				qPause.SetActiveRecursively(false);
				// Slider moves only change the GameR fields; they are passed to the setters here
				// when play resumes.
				GameR.SetSensitivityValue(GameR.sensitivityValue);	
				GameR.SetSmoothSpeed(GameR.smoothSpeed);
				PlayUI.playUIScript.ShowPlay(true);
				QDT.qdt.hideShadyStart();
			} else if ("Exit".Equals(btnName)) {
				StatisticsTool.instance.quitGameLevels(GameR.mapManager.curMapIndex, GangsterManagerS.curSelectLevel);
				StartCoroutine (loadScene ());
				ShowProgressUI();
				Time.timeScale = 1.0f;
				GameR.gameManager.AddYDCount();
				// A guide flag still at 0 becomes -1 on exit, while ShowGameOver sets it to 1.
				if(PlayerPrefs.GetInt("isguideover", 0) == 0){
					PlayerPrefs.SetInt("isguideover", -1);
				}
				AdTool.ShowAdAndVideo(AdTool.AdShowType.TableScreenAd04);
			} else if ("More".Equals(btnName)) {
				 //more
				U3dCallAndroid.ShowMoreGames();
			} else if ("GetFreeCoins".Equals(btnName)) {
				 //GetFreeCoins
				 //获取免费金币
				AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd01,()=>{
					PlayerRManager.player.setCoins(PlayerRManager.player.coins+500);
					ShowMessage.msg.showMsg(GameR.Instance.GetCharStr("congratulations"));
					PlayUI.playUIScript.updatePlayData();
				});
				
				 //go to ad
			} else if ("vedioAddClicBtn".Equals(btnName)) {
				PlayUI.playUIScript.AddBulletClipObj.SetActive(false);
				// Reopens the pause menu, freezing time, before the video; the reward sets the
				// current gun's ammo to 5, with weaponOrder indexed at the selected gun plus one.
				pauseUIScript.ShowQPause();
				AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd06,()=>{
					PlayerWeapons playerWeapons = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
					WeaponBehavior weapone = playerWeapons.weaponOrder[GameR.weaponManager.getCurSelectedGun()+1].GetComponent<WeaponBehavior>();
					weapone.ammo = 5;
				});
			} else if ("cancleAddClicBtn".Equals(btnName)) {
				// Restarts the round clock from now with one second less than was left; e.g. 30
				// seconds remaining becomes a 29 second limit.
				GangsterManagerS.timeLimit = PlayUI.playUIScript.residueTime-1;
				GangsterManagerS.playTime = Time.time;
				PlayUI.playUIScript.AddBulletClipObj.SetActive(false);
				GameR.SetGameState(GameState.GAMEPLAY);
				PlayUI.playUIScript.StartShowTime();
			} else if ("GetFreeCoins02".Equals(btnName)) {
				PlayUI.playUIScript.popup01.SetActive(false);
				pauseUIScript.ShowQPause();
				PlayUI.playUIScript.BuyBoomOrMe();
			} else if ("NoBtn".Equals(btnName)) {
				// Same clock restart as the clip offer's cancel button, for the other popup.
				GangsterManagerS.timeLimit = PlayUI.playUIScript.residueTime-1;
				GangsterManagerS.playTime = Time.time;
				PlayUI.playUIScript.popup01.SetActive(false);
				GameR.SetGameState(GameState.GAMEPLAY);
				PlayUI.playUIScript.StartShowTime();
			}
		}
	}

	/// <summary>
	/// Same held-back load as the results panel: activation waits for CompleteSlider.
	/// </summary>
	IEnumerator loadScene() {
		GameR.async = Application.LoadLevelAsync(LScene);
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;
	}

	/// <summary>
	/// Fills the bar and allows activation 0.1 seconds after loading reaches 0.9.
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
	/// Call after loadScene has started, since OnGUI reads GameR.async once the state is PROGRESS.
	/// </summary>
	public void ShowProgressUI() {
		GameR.SetGameState (GameState.PROGRESS);
		slider.gameObject.SetActive(true);
	}
	
}
