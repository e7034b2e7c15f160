/*
 * Tests of the UI2 menu scene, built on the helpers of GameTest: Menu() restarts the program and
 * waits past the loading screen, and AndroidCalls() turns the logged Android calls into one string
 * to compare. Several cases call Menu() or Start a second time to check what a restart on the same
 * prefs folder keeps, such as the chosen language or the count behind the interstitial ad. Where a
 * change happens inside the game loop, a test calls Scenes.Step() or Wait before it asserts. Each
 * case ends by requiring Host.Errors to be empty.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menu scene "UI2": menu, loading, exit dialog, free coins, store tabs, settings, gift packs.</summary>
public class MenuStoreTests : GameTest
{
	/// <summary>
	/// Six seconds is past the 5 s loading screen, so the menu is up when this returns.
	/// </summary>
	static void Menu() { Start("UI2"); Wait(6); }

	static string AndroidCalls()
	{
		// Drops the Java class prefix, so "com.sdkUnityAccident.UnityApiNovAccident.rateGame()"
		// becomes "rateGame()", with calls joined in the order they were made.
		return string.Join(" ", AndroidJavaClass.Calls.Select(c => c.Replace("com.sdkUnityAccident.UnityApiNovAccident.", "")));
	}

	[Fact]
	public void FirstStartShowsLoadingThenMenuAndLaterStartsOpenTheMapTabWithOfferAndTipsOnce()
	{
		Start("UI2");
		// The loading screen still shows at 4.9 s and is gone at 5.0 s.
		Wait(4.9f);
		Assert.True(Shown("Loading/LoadingUI"));
		Wait(0.1f);
		Assert.False(Shown("Loading/LoadingUI"));
		Assert.True(Shown("Menu/MenuUI"));
		Click("Play");
		Assert.Equal(GameState.MAP, GameR.gameState);
		// Back from a round (many rounds won on map 1's mode):
		GameR.modeManager.setSniperModeLevel(1, 11);
		// LoadLevel without Start keeps the statics, as a return from a round would; the menu then
		// opens on the map tab with no loading screen.
		Application.LoadLevel("UI2");
		Scenes.Step();
		Assert.Equal(GameState.MAP, GameR.gameState);
		Assert.False(Shown("Loading/LoadingUI"));
		Assert.Equal("Secret Depot is unlocked now!", Text("unlockedTips/Label"));
		Assert.True(Shown("unlockedTips"));
		Wait(0.2f);
		Assert.True(Shown("Award01") || Shown("Award03"));
		// Loading UI2 again must not add a second GamePlay clone; PlayNum counts this second
		// visit.
		Assert.Equal(1, Host.Objects().Count(g => g.name == "GamePlay(Clone)"));
		Assert.Equal(2, GameR.PlayNum);
		// A third load does not show the unlock tip again.
		Application.LoadLevel("UI2");
		Scenes.Step();
		Assert.False(Shown("unlockedTips"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MainMenuButtonsCallAndroidAndPlayShowsAnAdFromTheSecondPress()
	{
		// The interstitial ad is only seen as text written to Console.Error, so the error stream
		// is captured and put back before the last check.
		TextWriter stderr = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		Menu();
		Click("Rate");
		Click("Game1");
		Click("Share");
		Assert.Equal("rateGame() OpenDownload(com.example.moregame) ShareOther()", AndroidCalls());
		Click("Play");
		Assert.True(Shown("Store/StoreUI/MapPanel"));
		// The first press of Play shows no ad; after a restart, which keeps the prefs folder, the
		// next press does.
		Assert.DoesNotContain("ShowInterstitial", log.ToString());
		Menu();
		Click("Play");
		Console.SetError(stderr);
		Assert.Contains("ShowInterstitial", log.ToString());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ExitDialogRestoresTheStateItOpenedOverAndExitQuits()
	{
		Menu();
		// More opens the exit dialog without its Exit button; the Exit button opens it with that
		// button shown.
		Click("More");
		Assert.Equal(GameState.EXIT, GameR.gameState);
		Assert.False(Shown("ExitDialog/Exit"));
		Click("Close");
		Assert.Equal(GameState.MENU, GameR.gameState);
		Click("Exit");
		Assert.True(Shown("ExitDialog/Exit"));
		Click("Close");
		Click("Play");
		Click("Weapon");
		// Escape opens the dialog over the weapon tab, and Close goes back to WEAPON.
		Host.PressKey(KeyCode.Escape);
		Scenes.Step();
		Assert.Equal(GameState.EXIT, GameR.gameState);
		Click("Close");
		Assert.Equal(GameState.WEAPON, GameR.gameState);
		Assert.False(Shown("ExitDialog"));
		Host.PressKey(KeyCode.Escape);
		Scenes.Step();
		Click("ExitDialog/Exit");
		Assert.True(Host.HasQuit);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void FreeCoinsVideoPays500WithThePopupAndUpdatesTheCoinLabel()
	{
		Menu();
		Click("GetFreeCoins");
		// 1000 starting coins plus the 500 from the video make 1500; a second video, from the
		// shop, brings the label to 2000.
		Assert.Equal(1500, PlayerRManager.player.coins);
		Assert.True(Shown("PopupPanel/Picture0"));
		Assert.Equal("x500", Text("Picture0/num"));
		Click("PopupOk");
		Assert.False(Shown("PopupPanel"));
		Click("Play");
		Click("Shop");
		Click("WatchAdButton");
		Assert.Equal("2000", Text("Store/StoreUI/coins"));
		Assert.True(Shown("PopupPanel"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void MapTabLocksMapsUntilTheirLevelPassesTheLimitAndOpensLevelSelectRanksAndSignIn()
	{
		Menu();
		Click("Play");
		// At first Map1 is masked as locked while Map4 is not.
		Assert.True(Shown("Map1/Mask"));
		Assert.False(Shown("Map4/Mask"));
		Assert.False(Shown("Map1/Score"));
		Assert.Equal("1", Text("LevelNum"));
		Click("Map1");
		Assert.Equal("Clear 10 levels of Secret Depot to unlock this map.", Text("ShowMessage/label"));
		Assert.Equal(GameState.MAP, GameR.gameState);
		// Many rounds later: map 1's mode past the limit, map 2's exactly at it.
		GameR.modeManager.setSniperModeLevel(1, 11);
		GameR.modeManager.setSniperModeLevel(2, 10);
		Click("TabMap");
		Assert.False(Shown("Map1/Mask"));
		Assert.True(Shown("Map1/Score"));
		Assert.True(Shown("Map2/Mask"));
		AndroidJavaClass.Calls.Clear();
		Click("Rank2");
		Assert.Equal("ShowLeaderboardsRequested(11, 2)", AndroidCalls());
		Click("SignBtn1");
		Assert.True(Shown("Sign"));
		Click("Map1");
		Assert.Equal(GameState.LEVEL, GameR.gameState);
		Assert.True(Shown("LevelS/LevelUI"));
		Assert.Equal(1, GameR.mapManager.curMapIndex);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void WeaponTabBuysACoinGunAndClipsEquipsAndLeavesAMoneyGunLockedWhenNotPaid()
	{
		Menu();
		Click("Play");
		Click("Weapon");
		// AWP costs 5000: 5500 coins leave 500, and 5 clips then cost 150, leaving 350.
		Click("LW2");
		Assert.Equal("AWP", Text("wpName"));
		Assert.Equal("100", Text("force"));
		Assert.Equal("5000", Text("wpPrice"));
		PlayerRManager.player.setCoins(5500);
		Click("UnlockButton");
		Assert.Equal("500", Text("Store/StoreUI/coins"));
		Assert.True(Shown("PopupPanel/Picture6"));
		Assert.Equal(1, GameR.weaponManager.getCurSelectedMainGun());
		Assert.True(Shown("WeaponPanel/equip"));
		int clips = GameR.weaponManager.GetWeapon(1).clips;
		Click("BuyClipsButton");
		Assert.Equal(clips + 5, GameR.weaponManager.GetWeapon(1).clips);
		Assert.Equal(350, PlayerRManager.player.coins);
		Click("LW1");
		Click("EquipButton");
		Assert.Equal(0, GameR.weaponManager.getCurSelectedMainGun());
		Assert.True(Shown("WeaponPanel/equip"));
		// LW3 is sold for money; the purchase shows the loading overlay for one step and, with no
		// payment, the gun stays locked and the coins stay at 350.
		Click("LW3");
		Assert.Equal("$0.99", Text("wpPrice"));
		Host.Click(Scenes.Active("UnlockButton"));
		Assert.True(Shown("LoadData/loadDataObj"));
		Scenes.Step();
		Assert.False(Shown("LoadData/loadDataObj"));
		Assert.False(GameR.weaponManager.GetWeapon(2).active);
		Assert.Equal(350, PlayerRManager.player.coins);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void DefenseTabCountsBuysMedkitsUpgradesOnlyWhenPaidAndGivesAFreeMedkit()
	{
		Menu();
		Click("Play");
		Click("Defense");
		// Reduce stops at 1 and Add makes 2 medkits at 100 each: 200 of the 1000 coins leave 800,
		// and the stock goes from 3 to 5.
		Click("Reduce");
		Assert.Equal("1", Text("medicalCount"));
		Click("Add");
		Assert.Equal("200", Text("medicalPrice"));
		Click("BuyM");
		Assert.Equal("5", Text("Store/StoreUI/medical"));
		Assert.Equal("x2", Text("Picture8/num"));
		Assert.Equal(800, PlayerRManager.player.coins);
		Click("PopupOk");
		// At 800 coins an upgrade is not paid for and the defence stays at 1; with 5000 coins it
		// goes to 2, costing needCoinsUpgrade(2).
		Click("Upgrade");
		Assert.Equal("1", Text("defensePoint"));
		Click("FreeBuyM");
		Assert.Equal("6", Text("Store/StoreUI/medical"));
		PlayerRManager.player.setCoins(5000);
		Click("Upgrade");
		Assert.Equal("2", Text("defensePoint"));
		Assert.Equal(5000 - NumericalZombieModeManager.needCoinsUpgrade(2), PlayerRManager.player.coins);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SettingsSetSlidersAndTheLanguageFollowsTheSystemThenTheChoiceAcrossStarts()
	{
		// The system language is Chinese for this test only; the finally block restores English
		// for the tests that follow.
		Host.SystemLanguage = SystemLanguage.Chinese;
		try
		{
			Menu();
			Click("Set");
			UIPopupList language = Scenes.Active("Language").GetComponent<UIPopupList>();
			Assert.Equal("Chinese", language.value);
			Assert.Equal("语言", Text("LanguageTitle"));
			// A sensitivity slider at 0.9 gives 2.00, and a smoothing slider at 0 gives 0.20.
			Scenes.Active("sensitivity").GetComponent<UISlider>().value = 0.9f;
			Assert.Equal("2.00", Text("sensitivityV"));
			Assert.Equal(2f, GameR.sensitivityValue, 3);
			Scenes.Active("smoothSpeedSlider").GetComponent<UISlider>().value = 0f;
			Assert.Equal("0.20", Text("smoothSpeedLabel"));
			language.value = "English";
			Assert.Equal("Language", Text("LanguageTitle"));
			Click("TabMap");
			Click("Map1");
			Assert.Equal("Clear 10 levels of Secret Depot to unlock this map.", Text("ShowMessage/label"));
			// After a restart the chosen English wins over the Chinese system language.
			Menu();
			Click("Set");
			Assert.Equal("English", Scenes.Active("Language").GetComponent<UIPopupList>().value);
			Assert.Equal("Language", Text("LanguageTitle"));
		}
		finally { Host.SystemLanguage = SystemLanguage.English; }
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void GiftButtonsAndBagsShowTheirPackAndBagsMoveOnBySwipeOrTime()
	{
		Menu();
		Click("Play");
		Click("BigGiftPacksBtn4");
		Assert.True(Shown("Award01"));
		Click("Close");
		Assert.False(Shown("Award01"));
		Click("Bag4");
		Assert.True(Shown("Award01"));
		Click("Close");
		// A 30-unit drag leaves Bag4 in place, while an 80-unit drag to the left moves on to Bag5.
		Drag("Bag4", 30);
		Assert.True(Shown("Bag4"));
		Drag("Bag4", -80);
		Assert.True(Shown("Bag5"));
		Click("Bag5");
		Assert.True(Shown("Award02"));
		Click("Close");
		// After 5.1 s without input the bags have moved on by themselves, and Bag9 is up.
		Wait(5.1f);
		Click("Bag9");
		Assert.True(Shown("Award03"));
		Click("Close");
		Click("Defense");
		// GameR.FLAG decides which random gift button is live and which pack it opens.
		Click(GameR.FLAG ? "randomBtn01" : "randomBtn02");
		Assert.True(Shown(GameR.FLAG ? "Award01" : "Award03"));
		Assert.Empty(Host.Errors);
	}

	/// <summary>
	/// Sends the three drag messages in order and then runs one step, so the swipe is handled
	/// before the caller asserts.
	/// </summary>
	static void Drag(string path, float dx)
	{
		GameObject go = Scenes.Active(path);
		go.SendMessage("OnDragStart");
		go.SendMessage("OnDrag", new Vector2(dx, 0));
		go.SendMessage("OnDragEnd");
		Scenes.Step();
	}
}
