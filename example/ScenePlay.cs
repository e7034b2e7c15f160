/*
 * Builds the scene used for every "mapN" name: the player, camera, weapons and weapon sounds, the
 * HUD, pause and game-over screens, and the enemies' points. It starts with a fresh atlas and the
 * GamePlay prefab. Screens share objects by reference: the HUD gets the weapons object, and the
 * HUD's clip and offer pop-ups send their taps to the pause screen's handler. Fields set by hand
 * come before each Fill, because Fill only fills fields that are still empty.
 */
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// "map1".."map5": the player with the main camera and the weapons, the HUD (PlayUI), pause,
	/// game over, the overlays and sound players, the enemies' points, and the round start last.
	/// </summary>
	static void Play()
	{
		NewAtlas();
		GameLoader();

		// A new root object with the Player tag, holding the mouse look and the camera child.
		GameObject player = Go(null, "Player");
		player.tag = "Player";
		player.AddComponent<SmoothMouseLook>();
		GameObject cam = Go(player, "Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		CameraKick kick = cam.AddComponent<CameraKick>();
		PlayerWeapons pw = Add<PlayerWeapons>(cam, "Weapons");
		// The camera kick gets the same Weapons object the HUD receives later.
		kick.weaponObj = pw.gameObject;
		// Slot 0 is the empty hands; slot i+1 holds the game's weapon i.
		pw.weaponOrder = new GameObject[10];
		pw.weaponOrder[0] = Go(pw.gameObject, "Hands");
		for (int i = 0; i < 9; i++)
		{
			// Each weapon object is named after its GUNS value, so slot i + 1 holds the object
			// named (GUNS)i, with a Mesh child.
			WeaponBehavior wb = Add<WeaponBehavior>(pw.gameObject, ((GUNS)i).ToString());
			wb.weaponNumber = i;
			wb.weaponMesh = Go(wb.gameObject, "Mesh");
			pw.weaponOrder[i + 1] = wb.gameObject;
		}
		// Slot 4 holds GUNS value 3; likewise slot 6 is value 5, slot 3 is value 2 and slot 7 is
		// value 6.
		Fill(pw.weaponOrder[4].AddComponent<M4SoundController>());
		// The minigun's clips as the scene holds them (SpinUpDown reads their names).
		M249SoundController m249 = pw.weaponOrder[6].AddComponent<M249SoundController>();
		// These clips are set before Fill, so Fill keeps them and only fills the other empty
		// fields.
		m249.Shoot = new AudioClip("m134-2");
		m249.spinup = new AudioClip("m134_spinup_0");
		Fill(m249);
		Fill(pw.weaponOrder[3].AddComponent<M60gSoundController>());
		Fill(pw.weaponOrder[7].AddComponent<Mg3SoundController>());

		Filled<GameSoundResPlayR>("GameSoundResPlay");
		Filled<GamePlayR>("GamePlay Sounds");
		Filled<QDT>("QDT");
		Filled<ShowMessage>("ShowMessage");
		Filled<PlayRateFps1>("PlayRate");
		// This screen's placeholders go under its tjWpObj placeholder.
		Filled<TJWpUI>("TJWpUI", "tjWpObj");
		Filled<NewPGiftUI>("NewPGiftUI");

		PauseUI pause = Screen<PauseUI>("PauseUI");
		GameObject q = pause.qPause = Panel(pause, "PausePanel");
		// The TweenScale goes on the panel, not on the screen object.
		pause.ts = q.AddComponent<TweenScale>();
		Btns(q, pause, "PauseBtnResponse", "Resume", "Exit", "More", "GetFreeCoins");
		pause.sensitivity = Slider(q, "sensitivity", pause, "SensitivityChange");
		pause.smoothSpeedSlider = Slider(q, "smoothSpeedSlider", pause, "SmoothSpeedChange");
		// Only the two value labels go under the panel. The slider below and the other
		// placeholders from Fill(pause) sit on the pause object itself.
		Fill(pause, q, "sensitivityValue", "smoothSpeedLabel");
		pause.slider = Add<UISlider>(pause.gameObject, "slider", false);
		Fill(pause);

		PlayUI ui = Screen<PlayUI>("PlayUI");
		GameObject hud = ui.playUI = Panel(ui, "HUD");
		ui.weaponObj = pw.gameObject;
		// The HUD buttons are BtnClick buttons, each routed to PlayBtnResponse.
		Btns(hud, ui, "PlayBtnResponse", "ReloadBtn", "Sniper", "Pause", "Jump", "Crouch", "SwitchBtn", "ClipCount",
			"MedicalBtn", "GenageBtn", "RecommandWP", "NewGift", "Zoom");
		ui.eggBtn = Btn(hud, "Decoy", ui, "PlayBtnResponse");
		ui.bloodSlider = Add<UISlider>(hud, "bloodSlider");
		Add<UILabel>(ui.bloodSlider.gameObject, "Label");
		ui.cameraFovS = Slider(hud, "cameraFovS", ui, "DoCameraFovS");
		ui.curLevel = Add<UILabel>(hud, "Level/curLevel");
		// The task name has a group of its own: BreakBomb hides it and still shows the bomb count in task.
		ui.taskname = Add<UILabel>(hud, "TaskName/taskname");
		ui.task = Add<UILabel>(hud, "Task/task");
		ui.leftTime = Add<UILabel>(hud, "Time/leftTime");
		ui.eggCool = Add<UISprite>(hud, "EggCool/eggCool");
		ui.bombTipsObj = Go(hud, "bombTips");
		ui.bombTipsObj.AddComponent<TweenAlpha>();
		// The revive group belongs to the PlayUI object, not the HUD panel, and starts hidden. It
		// has a blood and a time variant, each with a cancel, a video and a price button.
		GameObject rv = ui.ReviveObj = Go(ui.gameObject, "Revive", false);
		ui.bloodReviveObj = Go(rv, "BloodRevive");
		Btn(ui.bloodReviveObj, "cancleBtn", ui, "PlayBtnResponse");
		ui.vedioReviveBtnObj = Btn(ui.bloodReviveObj, "vedioReviveBtn", ui, "PlayBtnResponse");
		ui.priceReviveBtnObj = Btn(ui.bloodReviveObj, "priceReviveBtn", ui, "PlayBtnResponse");
		ui.timeReviveObj = Go(rv, "TimeRevive");
		Btn(ui.timeReviveObj, "timecancleBtn", ui, "PlayBtnResponse");
		ui.timeVedioReviveBtnObj = Btn(ui.timeReviveObj, "timevedioReviveBtn", ui, "PlayBtnResponse");
		ui.timePriceReviveBtnObj = Btn(ui.timeReviveObj, "timepriceReviveBtn", ui, "PlayBtnResponse");

		// The HUD's pop-ups answered by the pause screen: the clip offer and the grenade/medkit offer.
		ui.AddBulletClipObj = Go(ui.gameObject, "AddBulletClip", false);
		Btns(ui.AddBulletClipObj, pause, "PauseBtnResponse", "vedioAddClicBtn", "cancleAddClicBtn");
		ui.popup01 = Go(ui.gameObject, "popup01");
		Btns(ui.popup01, pause, "PauseBtnResponse", "GetFreeCoins02", "NoBtn");

		Fill(ui, hud);

		OverUI over = Screen<OverUI>("OverUI");
		GameObject o = over.qOver = Panel(over, "GameOver");
		Btns(o, over, "ResponseQOverBtn", "RestartBtn", "MenuBtn", "RateBtn", "ShareBtn", "MoreBtn");
		over.nextLevelBtn = Btn(o, "NextLevelBtn", over, "ResponseQOverBtn");
		over.rankObj = Btn(o, "RankBtn", over, "ResponseQOverBtn");
		over.GetFreeCoinsObj = Btn(o, "GetFreeCoins", over, "ResponseQOverBtn");
		// The free-coins button also gets a collider, and a "hide" child.
		over.GetFreeCoinsObj.AddComponent<BoxCollider>();
		Go(over.GetFreeCoinsObj, "hide");
		over.giftPacksObj = Go(o, "GiftPacks", false);
		Btns(over.giftPacksObj, over, "ResponseQOverBtn", "Sure", "Close");
		// Three empty slots, which Fill(over, o) turns into stars0..stars2 under the GameOver
		// panel.
		over.stars = new GameObject[3];
		over.loadDataObj = Go(over.gameObject, "loadDataObj");
		over.slider = Add<UISlider>(over.gameObject, "slider", false);
		Fill(over, o);

		GameObject points = Go(null, "GenerateGangstersPoints");
		points.tag = "GenerateGangstersPoints";
		for (int i = 1; i <= 5; i++)
			foreach (string kind in new[] { "FreePoint", "HidePoint" })
				for (int j = 0; j < 2; j++) Go(points, "Map" + i + "/" + kind + "/" + j).transform.localPosition = new Vector3(10 * j + (kind == "HidePoint" ? 5 : 0), 0, 10 * i);

		Add<GangsterManagerS>(null, "RoundStart").playerController = player;
	}
}
