/// <summary> Which screen or phase the game is in; GameR.gameState holds it. </summary>
public enum GameState
{
	NATURE, MENU, LOADING, EXIT, MAP, LEVEL, WEAPON, SHOP, SHOP2, DEFENSE, SET, SETTING,
	RECOMMANDEQUIPED, PROGRESS, GAMEPLAY, PAUSE, REVIVE, QGAMEOVER
}

public enum GameMode
{
	SniperMode, CompetitiveMode, KnifeMode, ZombieMode, EliteMode, BreakBomb, HostageRescue
}

/// <summary> What an enemy (RoleI) is doing. </summary>
public enum RoleState
{
	Idle, Hide, RandomWalk, ReadyFight, Fighting, FindingPlayer, Reload, FightingDestroyObj,
	FightingEggObj, FindingDestroyObj, FindingEggObj, SeekHostage, NurseHostage, Hited, Die
}

/// <summary> The prop kinds, in the order of the equipment slots. </summary>
public enum PropsClassify { Medical, Decoy, Grenade, Gloves, Armor }

/// <summary> The two gun slots. </summary>
public enum QWPType { MAINGUN, SUBGUN }

/// <summary> One name per weapon index; WeaponManagerR's table uses them as the weapon names. </summary>
public enum GUNS { M24, AWP, SL8G, AK47, AS50, M400, WA2000, DEAGLE, GRENADE }

public class GameConfig
{
	/// <summary> Weapon indices; 8 is the grenade slot. </summary>
	public enum WAPPEN { GRENADES = 8 }
}

public class GameStringR
{
	public static string cantBuyBullet = "Buy the weapon first!";
}
