/*
 * Seven xUnit cases drive the Fps1 and Zombie scenes as a player would: each restarts the program
 * with Start, presses buttons by name or path, lets game time pass with Wait, and then reads
 * shared statics such as GameR.gameState, PlayerRManager.player and the map and mode managers.
 * Android calls and played sounds are checked through the AndroidJavaClass.Calls and
 * AudioSource.Played logs, which a test clears just before the step it checks. Every case ends by
 * requiring Host.Errors to be empty, so a logged exception fails it even when every other
 * assertion holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The alternate menu "Fps1" (jobs 18, 19) and the zombie-mode screens of "Zombie" (jobs 20-22).
/// The Android exit dialog is a device stand-in: its answer, ExitFps1.ShowExit(), is called here as
/// the Android side would call it back.
/// </summary>
public class Fps1ZombieTests : GameTest
{
	/// <summary>
	/// Read anew on each use, so after Start resets the statics it gives the new run's player and
	/// not one kept from before.
	/// </summary>
	static PlayerR P { get { return PlayerRManager.player; } }
	static UISprite Sprite(string path) { return Host.Find(path).GetComponent<UISprite>(); }
	/// <summary>
	/// The leading dot and the opening bracket match a logged call such as
	/// "...UnityApiNovAccident.rateGame()" by its whole method name, so a method whose name only
	/// contains another one does not count.
	/// </summary>
	static bool Android(string method) { return AndroidJavaClass.Calls.Any(c => c.Contains("." + method + "(")); }
	/// <summary>
	/// Lv(2, "/Stars2") gives "Store/Level/Levels/Level2/Stars2"; with no child it names the level
	/// tile itself.
	/// </summary>
	static string Lv(int i, string child = "") { return "Store/Level/Levels/Level" + i + child; }

	[Fact]
	public void MenuFps1ButtonsAndTheExitDialogTheAndroidSideOpens()
	{
		Start("Fps1");
		// Blood is lowered before the scene loads so that the 100 afterwards proves loading Fps1
		// refills it.
		P.blood = 30;
		Host.LoadScene("Fps1");
		Scenes.Step();
		Assert.Equal(100, P.blood);
		// Both logs are emptied so that only the four button presses below are counted: four
		// clicks, four "buttonClick" sounds.
		AndroidJavaClass.Calls.Clear();
		AudioSource.Played.Clear();
		foreach (string b in new[] { "ShareBtn", "RateBtn", "MoreBtn", "ExitBtn" }) Click(b);
		// Share and rate go out at once, but the exit dialog is asked for only after a delay, and
		// it is there after 1.1 s.
		Assert.True(Android("ShareOther") && Android("rateGame") && !Android("OpenExitDialog"));
		Assert.Equal(4, AudioSource.Played.Count(c => c == "buttonClick"));
		Wait(1.1f);
		Assert.True(Android("OpenExitDialog"));
		// Called here as the Android side would call it back once its dialog is answered; it moves
		// the game to EXIT.
		ExitFps1.exitScript.ShowExit();
		Assert.Equal(GameState.EXIT, GameR.gameState);
		AndroidJavaClass.Calls.Clear();
		Click("ExitDialog/Rate");
		Assert.True(Android("rateGame"));
		Click("ExitDialog/Close");
		Assert.False(Shown("ExitDialog"));
		// Close puts back the state the dialog opened over, here MENU; the second opening below is
		// over SHOP2, and Exit there quits.
		Assert.Equal(GameState.MENU, GameR.gameState);
		Click("MenuFps1/Menu/ShopBtn");
		Assert.Equal(GameState.SHOP2, GameR.gameState);
		ExitFps1.exitScript.ShowExit();
		Click("ExitDialog/Exit");
		Assert.True(Host.HasQuit);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void StoreFps1BuysAGunClipsAndDefenceThenPlaysIgnoringClicksWhileLoading()
	{
		Start("Fps1");
		// With 5000 coins the 3000-coin gun W8 leaves 2000; it is weapon index 7, counted from
		// zero, and is equipped as soon as it is bought.
		P.setCoins(5000);
		Click("MenuFps1/Menu/ShopBtn");
		Click("weaponBtn");
		Click("WeaponW8");
		Assert.Equal("3000", Text("Weapon/price"));
		Click("BuyBtn");
		Assert.Equal("2000", Text("StoreFps1/Store/coins"));
		Assert.True(Shown("Weapon/equip") && !Shown("Weapon/WeaponW8/Price") && GameR.weaponManager.CheckCurGunEquiped(7));
		Click("BuyClipBtn");
		Assert.Equal("10", Text("Weapon/clips"));
		Click("StoreFps1/Store/SettingBtn");
		Click("Upgrade");
		Assert.Equal("Defense:100", Text("Setting/defense"));
		Click("rankBtn");
		Assert.Equal("1", Text("Map4/hostageMode"));
		Click("LevelBtn");
		Click("01CompetitiveBtn");
		// Four presses of Reduce leave the enemy count at 2.
		for (int i = 0; i < 4; i++) Click("Reduce");
		Assert.Equal("2", Text("eCount"));
		// The slider value 0.456 reads back as 45, so the value kept is 45.6 cut down, not rounded
		// up to 46.
		Host.Find("eAiSlider").GetComponent<UISlider>().value = 0.456f;
		Assert.Equal(45, GangsterQModeManager.ai);
		Click("StoreFps1/Store/Level/PlayBtn");
		Assert.Equal(GameState.PROGRESS, GameR.gameState);
		Assert.True(Shown("StoreFps1/Store/slider"));
		// ExitBtn is pressed while the level loads; the state staying PROGRESS shows it is
		// ignored, and one second later map1 is loaded.
		Click("StoreFps1/Store/ExitBtn");
		Assert.Equal(GameState.PROGRESS, GameR.gameState);
		Wait(1);
		Assert.Equal("map1", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void StoreFps1GivesNothingUnpaidAndSellsALockedMapForItsPrice()
	{
		Start("Fps1");
		// 21999 is one coin below the price of map 5: the free coins button and an upgrade with
		// input "0" add nothing, so clicking the locked mission05 leaves the coins and the map
		// untouched.
		P.setCoins(21999);
		Click("MenuFps1/Menu/ShopBtn");
		Click("FreeCoinsBtn");
		Click("StoreFps1/Store/SettingBtn");
		Host.Find("Setting/input").GetComponent<UILabel>().text = "0";
		Click("Upgrade");
		Click("LevelBtn");
		Click("mission05");
		Assert.Equal(21999, P.coins);
		Assert.True(Shown("Map5/lock COIN") && Shown("Map1/selected") && !GameR.mapManager.GetMapByIndex(4).active);
		// With exactly 22000 coins the map is bought and the balance falls to 0.
		P.setCoins(22000);
		Click("mission05");
		Assert.Equal(0, P.coins);
		Assert.True(Shown("Map5/selected") && !Shown("Map5/lock COIN"));
		// A new start on the same prefs folder still has map index 4 active, so the purchase is
		// stored and not just held in memory.
		Start("Fps1");
		Assert.True(GameR.mapManager.GetMapByIndex(4).active);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void HostageLevelsShowProgressStarsAndPickOnlyUnlockedOnesOfTheMap()
	{
		Start("Fps1");
		// Sets the level reached and the stars in hostage mode; the level tiles below show them
		// through the green of their backgrounds (1, 0.749 and 0.22 for levels 2, 3 and 4) and
		// their star sprites.
		GameR.modeManager.setHostageRescueModeLevel(1, 3);
		GameR.modeManager.setStars(GameMode.HostageRescue, 1, 2, 2);
		Click("MenuFps1/Menu/PlayBtn");
		Click("mission02");
		Click("03RescueHostageBtn");
		Assert.Equal(3, HostageRescueModeManager.curSelectLevel);
		Assert.Equal(new[] { 1f, 0.749f, 0.22f }, new[] { 2, 3, 4 }.Select(i => (float)System.Math.Round(Sprite(Lv(i, "/Background")).color.g, 3)));
		Assert.True(Shown(Lv(2, "/Stars2")) && !Shown(Lv(2, "/Stars3")) && !Shown(Lv(3, "/Stars1")));
		// Level 4 is locked, so clicking it keeps the selection at 3; the unlocked level 2 can be
		// picked.
		Click(Lv(4));
		Assert.Equal(3, HostageRescueModeManager.curSelectLevel);
		Click(Lv(2));
		Assert.Equal(2, HostageRescueModeManager.curSelectLevel);
		// NextBtn moves one page on, where the first tile reads 10; a second PreBtn on the first
		// page leaves it at 1.
		Click("NextBtn");
		Assert.Equal("10", Text(Lv(1, "/Num1")));
		Click("PreBtn");
		Click("PreBtn");
		Assert.Equal("1", Text(Lv(1, "/Num1")));
		// Play shows the level info for L2 without leaving the Fps1 scene.
		Click("StoreFps1/Store/Level/PlayBtn");
		Assert.Equal("L2", Text("LevelInfoFps1/levelInfoObj/level"));
		Assert.Equal("Fps1", Application.loadedLevelName);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ZombieMapWipeLockedMapsUnlockAllAndOnToLevels()
	{
		Start("Zombie");
		// Map indexes 1 to 3 are locked, so only the first map is open.
		for (int i = 1; i < 4; i++) GameR.mapManager.GetMapByIndex(i).setActive(false);
		Assert.True(Shown("AESWComm/aeswObj") && !Shown("aeswObj/equips0"));
		Click("Maps");
		Assert.True(Shown("MapUIPanel/unlockAllMap") && !Shown("AESWComm/aeswObj"));
		Wait(1.5f);
		Assert.Equal("map1", Sprite("MapUIPanel/map").spriteName);
		// 3Map is clicked 0.3 s into the change to map 2, while the fill is still below 1; after
		// the tween the picture is map2, so the click during the change is ignored.
		Click("2Map");
		Wait(0.3f);
		Click("3Map");
		Assert.True(Sprite("MapUIPanel/map").fillAmount < 1);
		Wait(1.5f);
		Assert.True(Sprite("MapUIPanel/map").spriteName == "map2" && Sprite("MapTween/map").spriteName == "map2");
		Assert.True(Shown("UnLock/unLockDesc") && Shown("UnlockMapOne"));
		Assert.Equal(1, GameR.mapManager.curMapIndex);
		// UnlockMapOne only records map index 1 as the map to unlock; the test then activates that
		// map itself.
		Click("UnlockMapOne");
		Assert.Same(GameR.mapManager.GetMapByIndex(1), GameR.mapManager.curUnlockMap);
		GameR.mapManager.GetMapByIndex(1).setActive(true);
		// With that map active, 2Map now sets index 2 and no unlock prompt remains.
		Click("2Map");
		Wait(1.5f);
		Assert.Equal(2, GameR.mapManager.curMapIndex);
		Assert.False(Shown("UnlockMapOne") || Shown("UnLock") || Shown("MapUIPanel/unlockAllMap"));
		Click("BackBtn");
		Assert.True(Shown("RecommandEquipedUI") && !Shown("MapUIPanel"));
		Click("BackBottom");
		Click("Maps");
		Click("StartGame");
		Click("upgradeTjObj/Levels");
		Assert.True(Shown("LevelUIPanel") && !Shown("MapUIPanel") && !Shown("upgradeTjObj"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ZombieLevelTilesNumbersLocksStarsAndPicks()
	{
		Start("Zombie");
		// Level 9 is reached, so level 10 is the first locked tile.
		GameR.modeManager.SetZombieModeLevel(9);
		GameR.modeManager.setStars(GameR.modeManager.curMode, 0, 2, 3);
		foreach (string b in new[] { "Maps", "StartGame", "Levels" }) Click(b);
		// Counts active objects whose names end in "MapSprite", one for each page of level tiles.
		System.Func<int> tiles = () => Host.Objects().Count(g => g.name.EndsWith("MapSprite") && g.activeInHierarchy);
		Assert.Equal(2, tiles());
		// Tile 1 starts at level 8 (its Level1 shows "L8"), so its Level3 is level 10, locked and
		// without stars, while its Level2, level 9, is open.
		Assert.Equal("10", Text("1MapSprite/Level3/LevelNum"));
		Assert.Equal("LevelLock", Sprite("1MapSprite/Level3/LevelSprite").spriteName);
		Assert.False(Shown("1MapSprite/Level3/StarTrough"));
		Assert.Equal("LevelNormal", Sprite("1MapSprite/Level2/LevelSprite").spriteName);
		Assert.True(Shown("0MapSprite/Level2/StarTrough/StarRight") && !Shown("1MapSprite/Level2/StarTrough/StarLeft"));
		Click("1MapSprite/Level1/LevelSprite");
		Assert.True(Shown("1MapSprite/Level1/LevelSprite/selected"));
		Assert.Equal("L8", Text("LevelInfoUI/levelInfoObj/level"));
		// Level5 of tile 1 is level 12, locked, so the selection stays at 8.
		Click("1MapSprite/Level5/LevelSprite");
		Assert.Equal(8, ZombieQModeManager.curSelectLevel);
		Click("BackSprite");
		// Going back removes the tiles, and coming in again makes 2 of them, not 4.
		Assert.True(Shown("MapUIPanel") && tiles() == 0);
		Click("StartGame");
		Click("Levels");
		Assert.Equal(2, tiles());
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void RecommandEquipedShowsGunsPropsBuysTheCoinGunAndHidesTheSlotOnlyWhileNothingIsBetter()
	{
		Start("Zombie");
		// 6000 coins buy the 5000-coin AWP that is recommended and leave 1000; after that the
		// recommendation moves to AK47, which shows no coin sign.
		P.setCoins(6000);
		Click("Equipment");
		Assert.Equal("AWP 5000 M24 3", string.Join(" ", Text("recommandGunName"), Text("recommandGunPrice"), Sprite("mainGun").spriteName, Text("Item1/Num")));
		Assert.True(Shown("recommandGunPrice/coin") && Shown("Item4/no") && !Shown("Item4/Num"));
		Click("Item4/Add");
		Assert.True(Shown("aeswObj/equips3") && !Shown("RecommandEquipedUI"));
		Click("Back");
		Click("Replace2");
		Assert.True(Shown("aeswObj/weapons1") && !Shown("aeswObj/equips3"));
		Click("Back");
		Assert.True(Shown("RecommandEquipedUI") && !Shown("AESWComm/aeswObj"));
		Click("UnlockGold");
		Assert.Equal(1000, P.coins);
		Assert.Equal("AWP AK47", Sprite("mainGun").spriteName + " " + Text("recommandGunName"));
		Assert.False(Shown("recommandGunPrice/coin"));
		// With gun 5 equipped the recommendation is hidden; once gun 0 is equipped again it comes
		// back, offering SL8G.
		GameR.weaponManager.GetWeapon(5).setActive(true, false);
		GameR.weaponManager.EquipeGun(5);
		Click("Replace1");
		Click("Back");
		Assert.False(Shown("Recommand"));
		Click("Replace1");
		GameR.weaponManager.EquipeGun(0); // the pick the main-gun page stands for
		Click("Back");
		Assert.True(Shown("Recommand/recommandGun"));
		Assert.Equal("SL8G", Text("recommandGunName"));
		Click("BackBottom");
		Assert.True(Shown("AESWComm/aeswObj") && !Shown("aeswObj/weapons0"));
		Assert.Empty(Host.Errors);
	}
}
