/*
 * Drives the play scene through the test host: each test starts a scene, clicks named UI objects,
 * advances simulated time with Wait, and asserts HUD or game-over label texts, game states and
 * saved values. The helpers read labels by path under PlayUI/HUD and OverUI/GameOver, and reach
 * the player and the HUD through static properties that are read on every call rather than cached.
 * Die and Win put the game where the gameplay would, and every test ends by checking that the host
 * logged no errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The play scene (jobs 13-17): round start and HUD, HUD actions, revive, pause, game over. No
/// enemies exist and the FPS kit does not shoot, so what the gameplay would do is done here: Win()
/// is OverUI.ShowGameOver with bWin set, Die() shows PlayUI's revive panel for death, and a hit
/// sets blood, shots, the round's reward or an emptied gun.
/// </summary>
public class PlayTests : GameTest
{
	static PlayUI Ui { get { return PlayUI.playUIScript; } }
	static PlayerR P { get { return PlayerRManager.player; } }
	static string Hud(string label) { return Text("PlayUI/HUD/" + label); }
	static string Over(string label) { return Text("OverUI/GameOver/" + label); }
	/// <summary>
	/// Indexes weaponOrder one past i, so Gun(0) is entry 1 of the player's weapon order.
	/// </summary>
	static WeaponBehavior Gun(int i) { return Ui.weaponObj.GetComponent<PlayerWeapons>().weaponOrder[i + 1].GetComponent<WeaponBehavior>(); }

	/// <summary>
	/// Blood is set to zero, the state becomes REVIVE and only the blood part of the revive panel
	/// shows, which is how this differs from the time-up revive reached in the first test.
	/// </summary>
	static void Die()
	{
		P.setBlood(0);
		GameR.SetGameState(GameState.REVIVE);
		Ui.ReviveObj.SetActive(true);
		Ui.bloodReviveObj.SetActive(true);
		Ui.timeReviveObj.SetActive(false);
	}

	/// <summary>
	/// The win flag is set before ShowGameOver(0) is called; the short wait lets the game-over
	/// panel settle before any assertion.
	/// </summary>
	static void Win()
	{
		GameR.gameManager.bWin = true;
		OverUI.overUIScript.ShowGameOver(0);
		Wait(0.1f);
	}

	[Fact]
	public void RoundStartShowsHudAndSniperTimeUpOffersVideoOnceThenPaid()
	{
		Start("map1");
		// Labels are read and joined with spaces in this exact order, so a fresh round reads clip
		// 5/5, counts X3 X3 X6, 1000 coins, full blood, 0 of 3 kills, level 1 and 120 seconds.
		Assert.Equal("5/5 X3 X3 X6 1000 100/100 0/3 L1 120", string.Join(" ", new[] { "gunClip", "medicalCount", "eggCount",
			"gCount", "coinsCount", "bloodSlider/Label", "killCount", "Level/curLevel", "Time/leftTime" }.Select(Hud)));
		Assert.True(Shown("Weapons/M24"));
		// Running one second past the 120-second clock puts the game into REVIVE, offering only
		// the video time revive.
		Wait(121);
		Assert.Equal(GameState.REVIVE, GameR.gameState);
		Assert.True(Shown("TimeRevive/timevedioReviveBtn") && !Shown("timepriceReviveBtn") && !Shown("BloodRevive"));
		Click("timevedioReviveBtn");
		// The video revive gives 60 more seconds and closes the revive panel.
		Assert.Equal("60", Hud("Time/leftTime"));
		Assert.False(Shown("PlayUI/Revive"));
		// At the second time-up only the paid button shows, so the video offer is given once per
		// round.
		Wait(61);
		Assert.True(Shown("timepriceReviveBtn") && !Shown("timevedioReviveBtn"));
		Click("timepriceReviveBtn");
		Wait(0.1f);
		// The paid time revive leaves the game in REVIVE and brings up no loading overlay.
		Assert.Equal(GameState.REVIVE, GameR.gameState);
		Assert.False(Shown("OverUI/loadDataObj"));
		Assert.Empty(Host.Errors);
	}

	static void PlayBreakBomb()
	{
		Start("Fps1");
		// Clicks from the Fps1 menu through mission 1 and break-bomb level 1 to the play button;
		// the wait lets map1 load.
		foreach (string b in new[] { "MenuFps1/Menu/PlayBtn", "mission01", "02BreakBombBtn", "Level1", "StoreFps1/Store/Level/PlayBtn" }) Click(b);
		Wait(2);
	}

	[Fact]
	public void BreakBombRoundFromFps1EndsAsTimeUp()
	{
		PlayBreakBomb();
		Assert.Equal("map1", Application.loadedLevelName);
		Assert.Equal("0/3 L1 0/1 179", string.Join(" ", new[] { "killCount", "Level/curLevel", "Task/task", "Time/leftTime" }.Select(Hud)));
		Assert.True(Shown("Task/task") && !Shown("TaskName"));
		// When the break-bomb clock runs out the game goes straight to QGAMEOVER with no revive
		// offer.
		Wait(180);
		Assert.Equal(GameState.QGAMEOVER, GameR.gameState);
		Assert.Equal("TIME UP", Over("result"));
		Assert.Equal(Color.red, Host.Find("result").GetComponent<UILabel>().color);
		Assert.True(Shown("RankBtn") && !Shown("NextLevelBtn") && !Shown("GetFreeCoins") && Shown("failTopObj"));
		Assert.Equal("L1", Over("level"));
		// Ending this round also saves isguideover as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("isguideover", 0));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HudActionsScopeOnlySnipersSwitchGunsThrowDecoyAndBuyClips()
	{
		Start("map1");
		// A zoom on the sniper shows the big aim and hides the gun mesh; a second zoom undoes
		// both.
		Click("Zoom");
		Assert.True(Shown("HUD/bigAimObj") && !Shown("M24/Mesh"));
		Wait(1);
		Click("Zoom");
		Assert.True(!Shown("HUD/bigAimObj") && Shown("M24/Mesh"));
		Wait(1);
		Click("GenageBtn");
		Assert.True(Shown("Weapons/GRENADE") && !Shown("Weapons/M24"));
		Assert.Equal("6  ", Hud("gunClip"));
		// With the grenade out, zoom shows no scope.
		Click("Zoom");
		Assert.False(Shown("HUD/bigAimObj"));
		Wait(1);
		Click("SwitchBtn");
		Assert.True(Shown("Weapons/M24") && !Shown("Weapons/GRENADE"));
		Wait(1);
		Click("Decoy");
		Assert.True(Shown("Decoy(Clone)"));
		// A second decoy within its cooldown throws nothing: the count stays X2 and the localized
		// eCooling message shows.
		Click("Decoy");
		Assert.Equal("X2", Hud("eggCount"));
		Assert.Equal(GameR.Instance.GetCharStr("eCooling"), Text("ShowMessage/label"));
		Click("ClipCount");
		// Buying a clip takes the gun from 5/5 to 5/10 and coins from 1000 to 900.
		Assert.Equal("5/10 900", Hud("gunClip") + " " + Hud("coinsCount"));
		Click("RecommandWP");
		Click("NewGift");
		Assert.True(Shown("tjWpObj") && Shown("newpGiftObj"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MedkitHealsTo100BuysWhenOutOffersVideoWhenPoorAndIconBlinks()
	{
		Start("map1");
		// At full blood the medkit is not used and the count stays X3.
		Click("MedicalBtn");
		Assert.Equal("X3", Hud("medicalCount"));
		P.setBlood(70);
		Click("MedicalBtn");
		// From 70 blood one medkit heals to 100 and the count drops to X2.
		Assert.Equal("100/100 X2", Hud("bloodSlider/Label") + " " + Hud("medicalCount"));
		GameR.propManager.getMedical().setCount(0);
		UISprite icon = Ui.medicalSS;
		// With no medkits left the icon blinks: red after 0.6 seconds, white 0.5 seconds later.
		Wait(0.6f);
		Assert.Equal(Color.red, icon.color);
		Wait(0.5f);
		Assert.Equal(Color.white, icon.color);
		Click("MedicalBtn");
		// Pressing with none left buys five for 500 coins, so 1000 becomes 500.
		Assert.Equal("X5 500", Hud("medicalCount") + " " + Hud("coinsCount"));
		GameR.propManager.getMedical().setCount(0);
		// With 50 coins a purchase can't be paid, so a popup opens and pauses the game; NoBtn
		// resumes it.
		P.setCoins(50);
		Click("MedicalBtn");
		Assert.True(Shown("popup01"));
		Assert.Equal(GameState.PAUSE, GameR.gameState);
		Click("NoBtn");
		Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
		Click("MedicalBtn");
		// Taking the video offer grants one medkit and swaps the popup for the pause panel.
		Click("GetFreeCoins02");
		Wait(0.1f);
		Assert.True(Shown("PausePanel") && !Shown("popup01"));
		Assert.Equal("X1", Hud("medicalCount"));
		Click("Resume");
		GameR.propManager.getMedical().setCount(0);
		// Out of medkits and coins again, the popup no longer opens.
		Click("MedicalBtn");
		Assert.False(Shown("popup01"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EmptyGunReloadOffersClipsForVideoOrResumesTheClock()
	{
		Start("map1");
		// A reload with ammo left opens no clip offer.
		Click("ReloadBtn");
		Assert.False(Shown("AddBulletClip"));
		Gun(0).ammo = Gun(0).bulletsLeft = 0;
		Wait(5);
		Click("ReloadBtn");
		Assert.True(Shown("AddBulletClip"));
		Assert.Equal(GameState.PAUSE, GameR.gameState);
		Wait(3);
		Click("cancleAddClicBtn");
		Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
		// The clock reads 114 after five seconds of play, the three paused seconds not counted.
		Assert.Equal("114", Hud("Time/leftTime"));
		Click("ReloadBtn");
		Click("vedioAddClicBtn");
		Wait(0.1f);
		Assert.True(Shown("PausePanel") && !Shown("AddBulletClip"));
		// The video offer refills the gun to 5 and leaves the pause panel up.
		Assert.Equal(5, Gun(0).ammo);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void PauseFreezesTimeResumeSavesSlidersAndExitGoesToMenu()
	{
		Start("map1");
		Click("Pause");
		string left = Hud("Time/leftTime");
		Wait(5);
		Assert.Equal(left, Hud("Time/leftTime"));
		// A slider value of 0.9 shows as 2.00, and Resume saves that 2 under sensitivityValue.
		Scenes.Active("sensitivity").GetComponent<UISlider>().value = 0.9f;
		Assert.Equal("2.00", Text("sensitivityValue"));
		// The pause panel's free-coins video adds 500, so 1000 becomes 1500.
		Click("GetFreeCoins");
		Wait(0.1f);
		Assert.Equal("1500", Hud("coinsCount"));
		Click("Resume");
		Assert.Equal(2f, PlayerPrefs.GetFloat("sensitivityValue", 0));
		Wait(2);
		Assert.NotEqual(left, Hud("Time/leftTime"));
		Click("Pause");
		// Exit shows the loading slider, and a second later UI2 is loaded.
		Click("Exit");
		Assert.True(Shown("PauseUI/slider"));
		Wait(1);
		Assert.Equal("UI2", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DeathReviveByVideoRestoresRoundPaidIsRefusedCancelFails()
	{
		Start("map1");
		Wait(10);
		Die();
		Click("vedioReviveBtn");
		// Dying at 110 seconds left and reviving by video gives full blood and 110 + 60 = 170
		// seconds.
		Assert.Equal("100/100 170", Hud("bloodSlider/Label") + " " + Hud("Time/leftTime"));
		Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
		Assert.True(Shown("QDT/reviveMsg") && !Shown("PlayUI/Revive"));
		Die();
		// A paid revive is refused here: the blood revive panel stays and no loading overlay
		// shows.
		Click("priceReviveBtn");
		Wait(0.1f);
		Assert.True(Shown("BloodRevive") && !Shown("OverUI/loadDataObj"));
		// Cancelling the revive ends the round as a loss with a gray YOU FAIL.
		Click("cancleBtn");
		Wait(0.1f);
		Assert.Equal("YOU FAIL", Over("result"));
		Assert.Equal(Color.gray, Host.Find("result").GetComponent<UILabel>().color);
		Assert.True(!Shown("NextLevelBtn") && !Shown("GetFreeCoins") && !Shown("starBg"));
		// RankBtn opens the gift packs; both Close and Sure dismiss them, and Sure grants neither
		// coins nor weapon 3.
		Click("RankBtn");
		Click("Close");
		Assert.False(Shown("GiftPacks"));
		Click("RankBtn");
		Click("Sure");
		Wait(0.1f);
		Assert.True(!Shown("GiftPacks") && !Shown("OverUI/loadDataObj") && Shown("RankBtn"));
		Assert.Equal(1000, P.coins);
		Assert.False(GameR.weaponManager.GetWeapon(3).active);
		// Recorded Android calls are cleared so the three buttons below add exactly three.
		AndroidJavaClass.Calls.Clear();
		Click("RateBtn");
		Click("ShareBtn");
		Click("MoreBtn");
		Assert.Equal(3, AndroidJavaClass.Calls.Count);
		Click("MenuBtn");
		Assert.True(Shown("OverUI/slider"));
		Wait(1);
		Assert.Equal("UI2", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void WinUnlocksNextLevelPaysRewardTriplesByVideoAndNextLevelPlaysIt()
	{
		Start("map1");
		// The reward is set to 100 and one armor is owned before winning.
		GameManagerR.rewardCoins = 100;
		GameR.propManager.getCurSelectedArmor().setCount(1);
		Win();
		Assert.Equal("YOU WIN!", Over("result"));
		Assert.Equal(Color.green, Host.Find("result").GetComponent<UILabel>().color);
		// Winning raises the saved sniper level of map 0 to 2.
		Assert.Equal(2, GameR.modeManager.getSniperModeLevel(0));
		Assert.Equal(9, GameR.propManager.getCurSelectedArmor().getDamage());
		// The 100 reward is paid at once: 1000 coins become 1100.
		Assert.Equal("100 L1 1100", Over("reward") + " " + Over("level") + " " + P.coins);
		Assert.True(Shown("NextLevelBtn") && Shown("starBg") && !Shown("GetFreeCoins/hide"));
		// The first video triples the reward to 300, adding the other 200; a second click pays
		// nothing.
		Click("GetFreeCoins");
		Wait(0.1f);
		Assert.Equal("300 1300", Over("reward") + " " + P.coins);
		Assert.True(Shown("GetFreeCoins/hide"));
		Click("GetFreeCoins");
		Wait(0.1f);
		Assert.Equal(1300, P.coins);
		Click("NextLevelBtn");
		Assert.Equal("L2", Hud("Level/curLevel"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void BreakBombStarsFromAccuracySavedOnlyWhenBetterLevelOnlyPastSavedRatePromptThrice()
	{
		PlayBreakBomb();
		// Two rate counts are made before this win, and the rate prompt shows for it; the replayed
		// win below shows none.
		P.AddRateCount();
		P.AddRateCount();
		// 8 hits of 10 shots earn three stars, shown one by one over about three seconds and saved
		// as 3.
		P.shoothited = 8;
		P.shootCount = 10;
		Win();
		Assert.True(Shown("rateObj"));
		Assert.Equal(2, GameR.modeManager.getBombBreakModeLevel(0));
		Wait(1);
		Assert.True(Shown("stars0") && !Shown("stars1"));
		Wait(2);
		Assert.True(Shown("stars2"));
		Assert.Equal(3, GameR.modeManager.getStars(GameMode.BreakBomb, 0, 1));
		Click("RestartBtn");
		Assert.Equal("L1", Hud("Level/curLevel"));
		// 6 of 10 earns two stars, but the saved three stars and level 2 are kept since neither is
		// bettered.
		P.shoothited = 6;
		P.shootCount = 10;
		Win();
		Wait(3);
		Assert.True(Shown("stars1") && !Shown("stars2") && !Shown("rateObj"));
		Assert.Equal(3, GameR.modeManager.getStars(GameMode.BreakBomb, 0, 1));
		Assert.Equal(2, GameR.modeManager.getBombBreakModeLevel(0));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ZombieWinUnlocksTheNextZombieLevelAndSavesItsStars()
	{
		Start("map1");
		// In zombie mode 1 hit of 10 earns one star, unlocks zombie level 2 and shows the level as
		// L:1.
		GameR.modeManager.setCurMode(GameMode.ZombieMode);
		P.shoothited = 1;
		P.shootCount = 10;
		Win();
		Assert.Equal(2, GameR.modeManager.zombieModeLevel);
		Assert.Equal("L:1", Over("level"));
		Wait(2);
		Assert.True(Shown("stars0") && !Shown("stars1"));
		Assert.Equal(1, GameR.modeManager.getStars(GameMode.ZombieMode, 0, 1));
		Click("RestartBtn");
		Assert.Equal(1, ZombieQModeManager.curSelectLevel);
		Assert.Empty(Host.Errors);
	}
}
