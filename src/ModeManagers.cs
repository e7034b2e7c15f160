using Prefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// The current mode, and per mode and 0-based map the level reached (1 for a new player) and the
/// stars of each level (0 when never saved). Levels and stars are saved.
/// </summary>
public class ModeManagerR
{
	public GameMode curMode = GameMode.SniperMode;

	public void setCurMode(GameMode mode)
	{
		curMode = mode;
	}

	private static int Get(string key)
	{
		return Prefs.GetInt(key, 1);
	}

	private static void Set(string key, int value)
	{
		Prefs.SetInt(key, value);
		Prefs.Flush();
	}

	public int getSniperModeLevel(int map0)
	{
		return Get("M.sniper" + map0);
	}

	public void setSniperModeLevel(int map0, int level)
	{
		Set("M.sniper" + map0, level);
	}

	public int getBombBreakModeLevel(int map0)
	{
		return Get("M.bomb" + map0);
	}

	public void setBombBreakModeLevel(int map0, int level)
	{
		Set("M.bomb" + map0, level);
	}

	public int getHostageRescueModeLevel(int map0)
	{
		return Get("M.hostage" + map0);
	}

	public void setHostageRescueModeLevel(int map0, int level)
	{
		Set("M.hostage" + map0, level);
	}

	public int zombieModeLevel { get { return Get("M.zombie"); } }

	public void SetZombieModeLevel(int level)
	{
		Set("M.zombie", level);
	}

	public int getStars(GameMode mode, int map0, int level)
	{
		return Prefs.GetInt("M.stars" + mode + map0 + "_" + level, 0);
	}

	public void setStars(GameMode mode, int map0, int level, int stars)
	{
		Set("M.stars" + mode + map0 + "_" + level, stars);
	}
}

/// <summary> Competitive and knife rounds; eCount (never below 2) and ai (0..100) are set in StoreFps1. </summary>
public class GangsterQModeManager
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	public static int gangstersCount;
	public static int eCount = 5;
	public static int ai = 50;
}

public class ZombieQModeManager
{
	public static int curSelectLevel = 1;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	public static int zombiesCount;
	public static int bossCount;
	public static int mediumBossCount;
}

public class EliteQModeManager
{
	public static int killedCount;
	public static int headshots;
	public static float playTime;
}

public class BreakBombModeManager
{
	public static int curSelectLevel = 1;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	public static int gangstersCount;
	public static float timeLimit;
	public static int hasBreakedBombCount;
	public static int needBreakBombCount;
}

public class HostageRescueModeManager
{
	public static int curSelectLevel = 1;
	public static int killedCount;
	public static int headshots;
	public static float playTime;
	public static int gangstersCount;
	public static float timeLimit;
	public static int hasRescueHostageCount;
	public static int needRescueHostageCount;
}

public class NumericalZombieModeManager
{
	/// <summary> Coins for a kill; more hits on the enemy pay more. </summary>
	public static int rewardCoins(int hits)
	{
		return 50 + 10 * hits;
	}

	/// <summary> Coins to reach a defence level. </summary>
	public static int needCoinsUpgrade(int level)
	{
		return 500 * level;
	}
}
