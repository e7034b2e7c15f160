/*
 * Covers the map tab of UI2: the seven-day sign-in, paged level select, the recommended-weapon
 * panel and the map registry. MapTab starts UI2, waits six seconds and opens Play; Yesterday moves
 * the saved sign-in day back, so the next day comes without real time passing. Values saved before
 * a scene starts, such as sniper levels, PlayerPrefs keys or owned guns, choose the page, panel or
 * offer the test then sees.
 */
using System;
using UnityEngine;
using Xunit;
using PL = PreviewLabs.PlayerPrefs;

public class SignLevelTests : GameTest
{
	static void MapTab() { Start("UI2"); Wait(6); Click("Play"); }
	/// <summary>Sets the saved day of the last sign-in back one day, as the README tells.</summary>
	static void Yesterday() { PL.SetString("FirstGameTime", DateTime.Parse(PL.GetString("FirstGameTime")).AddDays(-1).ToShortDateString()); }
	static int Coins { get { return PlayerRManager.player.coins; } }
	/// <summary>
	/// Reads weapons by index from the weapon manager, not through the player's weapon order.
	/// </summary>
	static WeaponR Gun(int i) { return GameR.weaponManager.GetWeapon(i); }
	/// <summary>
	/// Level buttons are told apart by sprite name, as the level-select tests check.
	/// </summary>
	static string Sprite(string path) { return Host.Find(path).GetComponent<UISprite>().spriteName; }

	[Fact]
	public void SignInGivesDayOneTodayTheNextDayLaterAndEndsAfterDaySeven()
	{
		MapTab();
		Click("SignBtn1");
		int coins = Coins;
		// Pressing day 2 before it is due grants nothing.
		Click("Day2");
		Assert.Equal(coins, Coins);
		Click("Day1");
		// Day 1 grants 1000 coins and closes the panel, leaving button 2 with a countdown.
		Assert.Equal(coins + 1000, Coins);
		Assert.Equal("x1000", Text("Picture0/num"));
		Assert.False(Shown("Sign"));
		Assert.True(Shown("SignButtons/SignBtn2") && Shown("SignButtons/RemainTime"));

		MapTab(); // the same day: day 2 waits, the day's remaining time shows
		Click("SignBtn2");
		Assert.True(Shown("Day1/signed") && Shown("Day2/notSign") && !Shown("Day2/canSign"));
		Assert.Matches(@"^\d\d:\d\d:\d\d$", Text("Sign/time1"));
		Click("Day2");
		Assert.Equal(coins + 1000, Coins);
		Click("SignClose");

		// The day turns while the tab is open, and the short wait lets it show CanSign in place of
		// the countdown.
		Yesterday(); // the day turns while the map tab shows
		Wait(0.1f);
		Assert.True(Shown("SignButtons/CanSign") && !Shown("SignButtons/RemainTime"));
		Click("SignBtn2");
		Assert.True(Shown("Day2/canSign"));
		int grenades = GameR.propManager.getCurSelectedGrenades().getCount();
		// Day 2 grants gun 1, two grenades and another 1000 coins.
		Click("Day2");
		Assert.True(Gun(1).active);
		Assert.Equal(grenades + 2, GameR.propManager.getCurSelectedGrenades().getCount());
		Assert.Equal(coins + 2000, Coins);

		// Setting signedDayIndex to 6 skips to day 7; after it the sign buttons stay hidden, even
		// on reopening.
		PL.SetInt("signedDayIndex", 6);
		Yesterday();
		MapTab();
		Click("SignBtn7");
		Click("Day7");
		Assert.True(Gun(6).active);
		Assert.False(Shown("SignButtons"));
		MapTab();
		Assert.False(Shown("SignButtons"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void SignInOpensByItselfOncePerRunOnlyAfterTheGuide()
	{
		MapTab();
		// Until the guide is over, the map guide shows and sign-in doesn't open by itself.
		Assert.True(Shown("guideinmap"));
		Assert.False(Shown("Sign"));
		PlayerPrefs.SetInt("isguideover", 1);
		MapTab();
		Assert.True(Shown("Sign/Day1/canSign"));
		Click("SignClose");
		Assert.True(Shown("SignButtons/CanSign"));
		// Leaving and returning to the map tab doesn't open sign-in again.
		Click("Weapon");
		Click("TabMap");
		Assert.False(Shown("Sign"));
	}

	[Fact]
	public void LevelSelectOpensOnTopPagePicksOnlyUnlockedAndPlaysTheMap()
	{
		// With level 14 saved for map index 3, Map4 opens on the page starting at 13, where slot 2
		// (level 14) and slot 3 (level 15) show sprites box6 and 6.
		GameR.modeManager.setSniperModeLevel(3, 14);
		MapTab();
		Click("Map4");
		Assert.True(Shown("guideinlevel") && !Shown("guideinmap"));
		Assert.Equal("13", Text("Level1/Label"));
		Assert.Equal("box6", Sprite("Level2"));
		Assert.Equal("6", Sprite("Level3"));
		Assert.True(Shown("LevelUI/BigGiftPacksBtn8"));
		// The slot for level 15 can't be picked, so no recommended panel opens.
		Click("Level3");
		Assert.False(Shown("Recommended/Recommend"));
		Click("Pre");
		Assert.Equal("1", Text("Level1/Label"));
		Click("Level5");
		Assert.Equal("box6", Sprite("Level5"));
		Assert.Equal(5, GangsterManagerS.curSelectLevel);
		Assert.True(Shown("Recommended/Recommend") && Shown("guideinrecommend"));
		Click("CloseBtn");
		Click("Next");
		Click("Pre");
		// Paging away and back keeps level 5 selected.
		Assert.Equal("box6", Sprite("Level5"));
		Click("Back");
		Assert.Equal(GameState.MAP, GameR.gameState);
		Assert.False(Shown("LevelS/LevelUI"));
		Click("Map4");
		// Playing after Back loads map4 at the saved level 14, not the level 5 picked earlier.
		Click("Play");
		Assert.True(Shown("LevelUI/loading"));
		Wait(2);
		Assert.Equal("map4", Application.loadedLevelName);
		Assert.Equal(14, GangsterManagerS.curSelectLevel);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void LevelAtAPageEndOpensThatPage()
	{
		// Level 24 is the last of the page 13 to 24, so that page opens rather than the next.
		GameR.modeManager.setSniperModeLevel(3, 24);
		MapTab();
		Click("Map4");
		Assert.Equal("13", Text("Level1/Label"));
		Assert.Equal("box6", Sprite("Level12"));
	}

	[Fact]
	public void RecommendedOffersStrongerGunBillingGrantsNothingAndPlayLoadsSavedLevel()
	{
		GameR.modeManager.setSniperModeLevel(0, 3);
		MapTab();
		Click("MapPanel/Play");
		Assert.Equal("M24", Text("wppanel/wpname"));
		Assert.Equal("SL8G", Text("newwpname"));
		Assert.Equal("$0.99", Text("wpPrice"));
		// Buying shows the loading overlay briefly and grants nothing, so gun 2 stays locked.
		Host.Click(Host.Find("BuyBtn"));
		Assert.True(Shown("LoadData/loadDataObj"));
		Wait(0.1f);
		Assert.False(Shown("LoadData/loadDataObj"));
		Assert.False(Gun(2).active);
		Click("PlayBtn");
		Assert.False(Shown("Recommended/Recommend"));
		Assert.True(Shown("StoreUI/loading"));
		Wait(2);
		Assert.Equal("map1", Application.loadedLevelName);
		// Play loads map1 at the saved level 3.
		Assert.Equal(3, GangsterManagerS.curSelectLevel);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void RecommendedMeasuresTheStrongerSubGunAndOffersTheBagWhenAllIsOwned()
	{
		Start("UI2");
		// With guns 2, 3, 5 and 7 owned and 7 equipped, the big gift button hides and the panel
		// names DEAGLE and offers the bag instead.
		foreach (int i in new[] { 2, 3, 5, 7 }) Gun(i).setActive(true);
		GameR.weaponManager.EquipeGun(7);
		Wait(6);
		Click("Play");
		Click("Map4");
		Assert.False(Shown("LevelUI/BigGiftPacksBtn8"));
		Click("Level1");
		Assert.Equal("DEAGLE", Text("wppanel/wpname"));
		Assert.True(Shown("Recommend/Bagpanel") && !Shown("Recommend/wppanel"));
		Assert.Equal("Buy", Text("bagPrice"));
		Click("BagBuyBtn");
		Assert.True(Shown("BuyBigGiftPacks/Award02"));
	}

	[Fact]
	public void MapRegistryKeepsUnlocksAndRanksAndBuildsTheCurrentMap()
	{
		Start("Fps1");
		MapR map5 = GameR.mapManager.GetMapByIndex(4);
		Assert.True(GameR.mapManager.GetMapByIndex(3).active);
		Assert.False(map5.active);
		PlayerRManager.player.setCoins(30000);
		Click("PlayBtn");
		Click("mission05");
		Assert.True(map5.active);
		// Unlocking map 5 costs 22000 of the 30000 coins.
		Assert.Equal(8000, Coins);
		map5.setMapRank(3, 2);

		// After restarting into UI2, map 5 stays unlocked and keeps rank 2 for index 3, with 0 for
		// index 4.
		Start("UI2");
		MapManagerR maps = GameR.mapManager;
		Assert.True(maps.GetMapByIndex(4).active);
		Assert.Equal(2, maps.GetMapByIndex(4).getMapRank(3));
		Assert.Equal(0, maps.GetMapByIndex(4).getMapRank(4));
		Assert.Equal(10, maps.getZombieModeMap(1));
		Assert.Equal(10, maps.getZombieModeMap(11));
		Assert.Equal(15, maps.getZombieModeMap(10));
		maps.SetCurMapIndex(2);
		maps.CreateMap();
		Assert.True(Shown("Map2(Clone)"));
		maps.ClearAllMaps();
		// The cloned map is gone only after one more step, since Unity destroys objects at the end
		// of the frame.
		Scenes.Step();
		Assert.False(Shown("Map2(Clone)"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void UnlockAllMapsSavesEveryMap()
	{
		Start("UI2");
		GameR.mapManager.UnlockAllMaps();
		Start("UI2");
		// After a restart all five maps, index 0 to 4, stay unlocked.
		for (int i = 0; i < 5; i++) Assert.True(GameR.mapManager.GetMapByIndex(i).active);
	}
}
