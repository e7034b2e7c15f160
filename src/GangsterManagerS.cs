using UnityEngine;

/// <summary>
/// The sniper mode's round state, and the round start of every mode: placed in the play scene,
/// its Start sets up the round of GameR.modeManager.curMode (counters, playTime, timeLimit), hands
/// the player the main gun and shows the HUD with its countdown.
/// </summary>
public class GangsterManagerS : MonoBehaviour
{
	/// <summary> The sniper level being played; -1 = none picked (the map's level is used). </summary>
	public static int curSelectLevel = -1;
	public static float timeLimit;
	public static float playTime;
	public static int gCountKilled_DefaultMode;
	public static int gCountOneLevel_DefaultMode;
	public static int headshots;

	/// <summary> The player object; PlayUI throws the decoy from it. </summary>
	public GameObject playerController;

	void Start()
	{
		GameManagerR.rewardCoins = 0;
		GameR.gameManager.bWin = false;
		GameR.gameManager.bGameOver = false;
		PlayerR player = PlayerRManager.player;
		player.setBlood(100f);
		player.shoothited = 0;
		player.shootCount = 0;
		player.playerController = playerController;

		// Each mode's enemies and tasks grow with the level.
		switch (GameR.modeManager.curMode)
		{
			case GameMode.SniperMode:
				if (curSelectLevel < 1)
				{
					curSelectLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1);
				}
				gCountKilled_DefaultMode = 0;
				headshots = 0;
				gCountOneLevel_DefaultMode = 3 + curSelectLevel / 3;
				timeLimit = 120f;
				playTime = Time.time;
				break;
			case GameMode.CompetitiveMode:
			case GameMode.KnifeMode:
				GangsterQModeManager.killedCount = 0;
				GangsterQModeManager.headshots = 0;
				GangsterQModeManager.gangstersCount = GangsterQModeManager.eCount;
				GangsterQModeManager.playTime = Time.time;
				break;
			case GameMode.ZombieMode:
				int level = ZombieQModeManager.curSelectLevel;
				ZombieQModeManager.killedCount = 0;
				ZombieQModeManager.headshots = 0;
				ZombieQModeManager.zombiesCount = 5 + 2 * level;
				ZombieQModeManager.mediumBossCount = level / 3;
				ZombieQModeManager.bossCount = level % 7 == 0 ? 1 : 0;
				ZombieQModeManager.playTime = Time.time;
				break;
			case GameMode.EliteMode:
				EliteQModeManager.killedCount = 0;
				EliteQModeManager.headshots = 0;
				EliteQModeManager.playTime = Time.time;
				break;
			case GameMode.BreakBomb:
				BreakBombModeManager.killedCount = 0;
				BreakBombModeManager.headshots = 0;
				BreakBombModeManager.hasBreakedBombCount = 0;
				BreakBombModeManager.needBreakBombCount = 1 + BreakBombModeManager.curSelectLevel / 5;
				BreakBombModeManager.gangstersCount = 3 + BreakBombModeManager.curSelectLevel / 2;
				BreakBombModeManager.timeLimit = 180f;
				BreakBombModeManager.playTime = Time.time;
				break;
			case GameMode.HostageRescue:
				HostageRescueModeManager.killedCount = 0;
				HostageRescueModeManager.headshots = 0;
				HostageRescueModeManager.hasRescueHostageCount = 0;
				HostageRescueModeManager.needRescueHostageCount = 1 + HostageRescueModeManager.curSelectLevel / 5;
				HostageRescueModeManager.gangstersCount = 3 + HostageRescueModeManager.curSelectLevel / 2;
				HostageRescueModeManager.timeLimit = 180f;
				HostageRescueModeManager.playTime = Time.time;
				break;
		}

		int mainGun = GameR.weaponManager.getCurSelectedMainGun();
		GameR.weaponManager.EquipeGun(mainGun);
		PlayUI playUI = PlayUI.playUIScript;
		StartCoroutine(playUI.weaponObj.GetComponent<PlayerWeapons>().SelectWeapon(mainGun + 1));
		playUI.ShowPlay(true);
		playUI.StartShowTime();
	}
}
