using UnityEngine;
using Prefs = PreviewLabs.PlayerPrefs;

public class PlayerRManager
{
	public static PlayerR player = new PlayerR();

	public static PlayerR GetPlayer()
	{
		return player;
	}
}

/// <summary>
/// The player. Coins, guns, defence and records are saved; blood, the hit and shot counters and
/// the player object belong to the round.
/// </summary>
public class PlayerR
{
	public float blood = 100f;
	public int shoothited;
	public int shootCount;
	/// <summary> The play scene's player object (set by the round start). </summary>
	public GameObject playerController;
	/// <summary> Competitive wins of the map last loaded by getCTJ. </summary>
	public int CWin;

	private static int Get(string key, int value)
	{
		return Prefs.GetInt(key, value);
	}

	private static void Set(string key, int value)
	{
		Prefs.SetInt(key, value);
		Prefs.Flush();
	}

	/// <summary> A new player has 1000 coins. </summary>
	public int coins { get { return Get("P.coins", 1000); } set { Set("P.coins", value); } }

	public void setCoins(int coins)
	{
		this.coins = coins;
	}

	public void setBlood(float blood)
	{
		this.blood = blood;
	}

	public int curSelectedGun { get { return Get("P.curGun", 0); } }

	public void setCurSelectedGun(int gun)
	{
		Set("P.curGun", gun);
	}

	public int curSelectedMainGun { get { return Get("P.mainGun", 0); } }

	public int getCurSelectedMainGun()
	{
		return curSelectedMainGun;
	}

	public void setCurSelectedMainGun(int gun)
	{
		Set("P.mainGun", gun);
	}

	public int curSelectedSubGun { get { return Get("P.subGun", 0); } }

	public int getCurSelectedSubGun()
	{
		return curSelectedSubGun;
	}

	public void setCurSelectedSubGun(int gun)
	{
		Set("P.subGun", gun);
	}

	public int killCount { get { return Get("P.kills", 0); } }

	public void addKillCount(int kills)
	{
		Set("P.kills", killCount + kills);
	}

	/// <summary> How often the rating prompt was shown. </summary>
	public int rateCount { get { return Get("P.rateCount", 0); } }

	public void AddRateCount()
	{
		Set("P.rateCount", rateCount + 1);
	}

	public int deflevel { get { return Get("P.deflevel", 1); } }

	public void setDefLevel(int level)
	{
		Set("P.deflevel", level);
	}

	public int defense { get { return Get("P.defense", 0); } }

	public void setDefense(int defense)
	{
		Set("P.defense", defense);
	}

	public void getCTJ(int map1)
	{
		CWin = Get("P.C" + map1 + "Win", 0);
	}

	/// <summary> Records of the current map: competitive, sniper, knife and elite mode. </summary>
	public void setCTJ(bool win, int kills, int headshots)
	{
		setTJ("C", win, kills, headshots);
	}

	public void setSTJ(bool win, int kills, int headshots)
	{
		setTJ("S", win, kills, headshots);
	}

	public void setKTJ(bool win, int kills, int headshots)
	{
		setTJ("K", win, kills, headshots);
	}

	public void setETJ(bool win, int kills, int headshots)
	{
		setTJ("E", win, kills, headshots);
	}

	private void setTJ(string mode, bool win, int kills, int headshots)
	{
		string map = "P." + mode + GameR.mapManager.curMapIndex;
		if (win)
		{
			Set(map + "Win", Get(map + "Win", 0) + 1);
		}
		Set(map + "Kills", Get(map + "Kills", 0) + kills);
		Set(map + "Headshots", Get(map + "Headshots", 0) + headshots);
	}
}

/// <summary> The round: its reward, its outcome, and the saved count of returns to the menu. </summary>
public class GameManagerR
{
	public static int rewardCoins;
	public bool bWin;
	public bool bGameOver;

	public void AddYDCount()
	{
		Prefs.SetInt("G.ydCount", Prefs.GetInt("G.ydCount", 0) + 1);
		Prefs.Flush();
	}

	/// <summary> Removes the round's leftover effects (objects tagged "Effect"). </summary>
	public void ClearEffect()
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Effect"))
		{
			Object.Destroy(go);
		}
	}
}

/// <summary> The player's level and experience (saved); a new player is on level 1. </summary>
public class LevelManager
{
	public static LevelManager instance = new LevelManager();
	public bool isupgrade;
	public int startExperience = 100;
	public int addExperience = 50;
	public int maxExperience = 800;

	public int getlevel()
	{
		return Prefs.GetInt("L.level", 1);
	}

	public int getexperience()
	{
		return Prefs.GetInt("L.experience", 0);
	}
}

public class Shop
{
	/// <summary>
	/// Buys as many as the coins pay for, up to count, takes the coins and returns how many were
	/// bought (0 = none).
	/// </summary>
	public static int Buy(int count, int unitPrice)
	{
		PlayerR player = PlayerRManager.player;
		int n = unitPrice > 0 ? Mathf.Min(count, player.coins / unitPrice) : count;
		if (n > 0)
		{
			player.setCoins(player.coins - n * unitPrice);
		}
		return n;
	}
}
