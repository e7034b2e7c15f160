using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's hub. The managers and settings are statics, ready at the first touch of the class,
/// so Awake of the first scene can use them. Progress lives in the managers, which keep it in
/// PreviewLabs' store; the two control settings are kept in Unity's PlayerPrefs.
/// </summary>
public class GameR
{
	public static GameState gameState = GameState.NATURE;

	public static MapManagerR mapManager = new MapManagerR();
	public static ModeManagerR modeManager = new ModeManagerR();
	public static WeaponManagerR weaponManager = new WeaponManagerR();
	public static PropManagerR propManager = new PropManagerR();
	public static GameManagerR gameManager = new GameManagerR();

	public static GameSoundResR gameSoundRes { get { return GameSoundResR.gameSoundRes; } }

	public static bool bSound = true;

	/// <summary> Sliders write these directly; SetSensitivityValue / SetSmoothSpeed keep them. </summary>
	public static float sensitivityValue = PlayerPrefs.GetFloat("sensitivityValue", 1f);
	public static float smoothSpeed = PlayerPrefs.GetFloat("smoothSpeed", 1f);

	/// <summary> Scope field of view: fovmin plus up to 37 degrees (PlayUI). </summary>
	public static float fov = 60f;
	public static float fovmin = 10f;
	public static float fovmax = 47f;

	public static AsyncOperation async;

	public static int PlayNum;

	/// <summary> Picks the random gift button Store offers in this run. </summary>
	public static bool FLAG = Random.Range(0, 2) == 0;

	public static bool IsFirstStart = true;

	public static void SetGameState(GameState state)
	{
		gameState = state;
	}

	public static void SetSensitivityValue(float v)
	{
		sensitivityValue = v;
		PlayerPrefs.SetFloat("sensitivityValue", v);
	}

	public static void SetSmoothSpeed(float v)
	{
		smoothSpeed = v;
		PlayerPrefs.SetFloat("smoothSpeed", v);
	}

	private static GameR instance;

	public static GameR Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameR();
			}
			return instance;
		}
	}

	public bool ischineseinUI2;

	/// <summary> Always false: a debug build would grant purchases without payment. </summary>
	public bool isAndroidDebug { get { return false; } }

	/// <summary> Statistics are reported. </summary>
	public bool IsTongJi = true;

	/// <summary> Armor per defence level (Store shows a*d*100/(a*d+100) percent). </summary>
	public float armorvalue = 5f;

	/// <summary> Seconds before the game-over interstitial. </summary>
	public float OverAdDelay = 2f;

	private Dictionary<string, string> texts = englishTexts;

	public string GetCharStr(string key)
	{
		string s;
		return texts.TryGetValue(key, out s) ? s : key;
	}

	public void ChangeLanguage(bool chinese)
	{
		texts = chinese ? chineseTexts : englishTexts;
	}

	private static Dictionary<string, string> englishTexts = new Dictionary<string, string>
	{
		{ "SecretDepot", "Secret Depot" },
		{ "SecretDepotDesc", "A guarded supply depot. Take out the guards before they raise the alarm." },
		{ "WildCanyon", "Wild Canyon" },
		{ "WildCanyonDesc", "Gangsters hide among the rocks. Find them from afar." },
		{ "DeathBlock", "Death Block" },
		{ "DeathBlockDesc", "A city block held by armed gangs. Watch the windows and rooftops." },
		{ "GhostShip", "Ghost Ship" },
		{ "GhostShipDesc", "An abandoned ship in the harbour. Clear the decks one by one." },
		{ "map5", "Frozen Base" },
		{ "map5Desc", "The enemy's last stronghold. Only the best snipers get out alive." },
		{ "canunlocked", "{0} is unlocked now!" },
		{ "unlocked", "Clear 10 levels of {0} to unlock this map." },
		{ "Get1000Coins", "You got {0} coins!" },
		{ "congratulations", "Congratulations! You got 500 coins!" },
		{ "eCooling", "The decoy is cooling down." },
		{ "Buy", "Buy" },
		{ "bought", "Bought" },
		{ "UpgradeToDefense", "Upgrade to level {0}\\nCost: {1} coins" },
	};

	private static Dictionary<string, string> chineseTexts = new Dictionary<string, string>
	{
		{ "SecretDepot", "秘密仓库" },
		{ "SecretDepotDesc", "戒备森严的补给仓库，在警报响起前干掉守卫。" },
		{ "WildCanyon", "荒野峡谷" },
		{ "WildCanyonDesc", "匪徒藏身于岩石之间，从远处找出他们。" },
		{ "DeathBlock", "死亡街区" },
		{ "DeathBlockDesc", "被武装匪帮占领的街区，注意窗口和屋顶。" },
		{ "GhostShip", "幽灵船" },
		{ "GhostShipDesc", "港口里的废弃船只，逐层清理甲板。" },
		{ "map5", "冰封基地" },
		{ "map5Desc", "敌人最后的据点，只有最好的狙击手才能生还。" },
		{ "canunlocked", "{0}已解锁！" },
		{ "unlocked", "通过{0}的10个关卡才能解锁此地图。" },
		{ "Get1000Coins", "获得{0}金币！" },
		{ "congratulations", "恭喜！获得500金币！" },
		{ "eCooling", "诱饵冷却中。" },
		{ "Buy", "购买" },
		{ "bought", "已购买" },
		{ "UpgradeToDefense", "升级到{0}级\\n需要{1}金币" },
	};
}

/// <summary> Screen size over the 800x480 design size. </summary>
public class AdjustGui
{
	public static float xScale { get { return Screen.width / 800f; } }
	public static float yScale { get { return Screen.height / 480f; } }
}
