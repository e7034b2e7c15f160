/*
 * Builds two menu scenes from the game's screen components, "Fps1" and "Zombie". Each one starts
 * with a fresh atlas and the sound resources. It then makes each screen object with its panel and
 * wires the buttons to the screen's handler methods by name. Fields the code needs are set by hand
 * first. Fill then gives every field still empty a placeholder child, so it must run after those
 * assignments or it would make duplicate children.
 */
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>"Fps1": the alternate menu, its store (weapon, shop, level, setting, rank tabs) and exit dialog.</summary>
	static void Fps1()
	{
		// NewAtlas must come first: Put hands the current atlas to every UISprite made afterwards.
		NewAtlas();
		Filled<GameSoundResR>("GameSoundRes");

		MenuFps1 menu = Screen<MenuFps1>("MenuFps1");
		// Panel's result is stored in the screen field and also used as the parent. Each named
		// button's UIButton onClick calls menu.OnClick.
		NBtns(menu.menuFps1 = Panel(menu, "Menu"), menu, "OnClick", "PlayBtn", "ShopBtn", "SettingBtn", "MoreBtn", "ExitBtn", "ShareBtn", "RateBtn");

		ExitFps1 exit = Screen<ExitFps1>("ExitFps1");
		// The exit dialog panel starts hidden.
		NBtns(exit.exitFps1 = Panel(exit, "ExitDialog", false), exit, "OnClick", "Exit", "Rate", "Close");

		StoreFps1 s = Screen<StoreFps1>("StoreFps1");
		GameObject ui = s.storeFps1 = Panel(s, "Store");
		// The tab buttons' transforms are kept on the store; the other two store buttons are wired
		// but not stored.
		s.wpBtn = NBtn(ui, "weaponBtn", s, "OnClick").transform;
		s.shopBtn = NBtn(ui, "ShopBtn", s, "OnClick").transform;
		s.setBtn = NBtn(ui, "SettingBtn", s, "OnClick").transform;
		s.mapBtn = NBtn(ui, "LevelBtn", s, "OnClick").transform;
		s.rankBtn = NBtn(ui, "rankBtn", s, "OnClick").transform;
		NBtns(ui, s, "OnClick", "ExitBtn", "CoinsBtn");
		// Five empty slots: the later Fill(s, ui) gives them placeholder children
		// selectedTab0..selectedTab4 under the Store panel.
		s.selectedTab = new Transform[5];

		GameObject wp = s.wpFps1 = Go(ui, "Weapon");
		s.weapon = Add<UISprite>(wp, "weapon");
		s.weapon.spriteName = "1AK47";
		s.buyBtn = NBtn(wp, "BuyBtn", s, "OnClick");
		s.buyClipBtn = NBtn(wp, "BuyClipBtn", s, "OnClick");
		s.equipBtn = NBtn(wp, "EquipBtn", s, "OnClick");
		s.wpList = new Transform[8];
		for (int i = 0; i < 8; i++)
		{
			// Buttons WeaponW1..WeaponW8 map to wpList[0..7], so WeaponW3 is wpList[2].
			GameObject b = NBtn(wp, "WeaponW" + (i + 1), s, "OnClick");
			// "Price/Price" makes a Price child that holds its own Price label, because Go creates
			// each missing step of the path.
			foreach (string c in new[] { "Name", "Price/Price" }) Add<UILabel>(b, c);
			Add<UISprite>(b, "Sprite");
			Go(b, "lock");
			s.wpList[i] = b.transform;
		}
		// Only these fields are filled here, so their placeholders sit under the Weapon tab rather
		// than the Store panel.
		Fill(s, wp, "wpName", "power", "frate", "price", "clipPrice", "equip", "clips");

		GameObject shop = s.shopFps1 = Go(ui, "Shop");
		NBtn(shop, "FreeCoinsBtn", s, "OnClick");
		s.wVFreeCoinsBtn = NBtn(shop, "WVFreeCoinsBtn", s, "OnClick");

		GameObject set = s.setFps1 = Go(ui, "Setting");
		s.sensitivity = Slider(set, "sensitivity", s, "SensitivityChange");
		s.smoothSpeedSlider = Slider(set, "smoothSpeedSlider", s, "SmoothSpeedChange");
		s.input = Label(set, "input", "100");
		NBtn(set, "Upgrade", s, "OnClick");
		Fill(s, set, "sensitivityValue", "smoothSpeedLabel", "defense");

		// Level tab: missions 01..05 (each map's highlight and its "lock COIN" price), modes, level pages, enemy settings.
		GameObject map = s.mapFps1 = Go(ui, "Level");
		s.maps = new Transform[5];
		for (int i = 1; i <= 5; i++)
		{
			// Map i goes to maps[i - 1], and that slot holds the map's "selected" child, not the
			// map itself.
			GameObject m = Go(map, "Map" + i);
			NBtn(m, "mission0" + i, s, "OnClick");
			s.maps[i - 1] = Go(m, "selected").transform;
			Add<UILabel>(m, "lock COIN/Result");
		}
		s.selectModes = new Transform[3];
		string[] modes = { "01CompetitiveBtn", "02BreakBombBtn", "03RescueHostageBtn" };
		// Each mode button's "selected" child is stored, so selectModes[1] is
		// 02BreakBombBtn/selected.
		for (int i = 0; i < 3; i++) s.selectModes[i] = Go(NBtn(map, modes[i], s, "OnClick"), "selected").transform;
		s.level = Go(map, "Levels").transform;
		for (int i = 1; i <= 9; i++)
		{
			// Nine level buttons, each with a number label, a background sprite and three star
			// objects.
			GameObject b = NBtn(s.level.gameObject, "Level" + i, s, "OnClick");
			Add<UILabel>(b, "Num1");
			Add<UISprite>(b, "Background");
			for (int j = 1; j <= 3; j++) Go(b, "Stars" + j);
		}
		s.lr = Go(map, "LR").transform;
		NBtns(s.lr.gameObject, s, "OnClick", "PreBtn", "NextBtn");
		// One line stores the transform in the field and keeps its GameObject as the parent for
		// the buttons below.
		GameObject ai = (s.gangsterAndAiSet = Go(map, "GangsterAndAiSet").transform).gameObject;
		NBtns(ai, s, "OnClick", "Add", "Reduce");
		s.eCount = Add<UILabel>(ai, "eCount");
		s.eAiSlider = Slider(ai, "eAiSlider", s, "AiSliderChange");
		NBtn(map, "PlayBtn", s, "OnClick");
		Fill(s, map, "modeDesc");

		GameObject rank = s.rankFps1 = Go(ui, "Rank");
		NBtn(rank, "ACBtn", s, "OnClick");
		s.levelModes = new UILabel[4];
		s.customModes = new UILabel[4];
		s.hostageModes = new UILabel[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject m = Go(rank, "Map" + (i + 1));
			// The same three button names are reused under each of the four Map groups.
			NBtns(m, s, "OnClick", "Map1Mode1", "Map1Mode2", "Map1Mode3");
			s.levelModes[i] = Add<UILabel>(m, "levelMode");
			s.customModes[i] = Add<UILabel>(m, "customMode");
			s.hostageModes[i] = Add<UILabel>(m, "hostageMode");
		}
		// The slider sits directly under the Store panel and starts hidden.
		s.slider = Add<UISlider>(ui, "slider", false);
		// With no names, this fills every field of the store that is still empty, placing the
		// placeholders under the Store panel.
		Fill(s, ui);
		// The levelInfoObj placeholder is made first; the screen's remaining placeholders then go
		// under it.
		Filled<LevelInfoFps1>("LevelInfoFps1", "levelInfoObj");
	}

	/// <summary>"Zombie": the map picker with its wipe, the level tiles, the equipment screens.</summary>
	static void Zombie()
	{
		NewAtlas();
		Filled<GameSoundResR>("GameSoundRes");

		// These buttons use BtnClick rather than an onClick list, so each tap goes to
		// RecommandEquipedResponse on the screen.
		RecommandEquiped re = Screen<RecommandEquiped>("RecommandEquiped");
		GameObject r = re.recommandEquipedObj = Panel(re, "RecommandEquipedUI");
		Btns(r, re, "RecommandEquipedResponse", "BackBottom", "Replace1", "Replace2", "UnlockGold");
		re.recommandGun = Add<UISprite>(r, "Recommand/recommandGun");
		re.recommandGun.spriteName = "ak47_gold";
		re.recommandGunPrice = Add<UILabel>(r, "Recommand/recommandGunPrice");
		re.recommandGunName = Add<UILabel>(r, "Recommand/recommandGunName");
		// The coin marker is a child of the price label.
		Go(re.recommandGunPrice.gameObject, "coin");
		re.props = new Transform[5];
		for (int i = 1; i <= 5; i++)
		{
			// Items Item1..Item5 fill props[0..4], and each one has its own Add button.
			GameObject item = Go(r, "Item" + i);
			Go(item, "no");
			Add<UILabel>(item, "Num");
			Add<UISprite>(item, "prop");
			Btn(item, "Add", re, "RecommandEquipedResponse");
			re.props[i - 1] = item.transform;
		}
		Fill(re, r);

		MapUI mu = Screen<MapUI>("MapUI");
		GameObject m = mu.mapUI = Panel(mu, "MapUIPanel");
		MapTween tween = Add<MapTween>(m, "MapTween");
		for (int i = 1; i <= 5; i++)
			Btn(m, i + "Map", mu, "MapBtnResponse").GetComponent<UIButton>().onClick.Add(new EventDelegate(tween, "MapChange" + i));
		mu.unlockOneMap = Btn(m, "UnlockMapOne", mu, "MapBtnResponse");
		Btn(m, "BackBtn", mu, "MapBtnResponse");
		Btn(m, "StartGame", mu, "StartGame");
		mu.unLockDesc = Label(m, "UnLock/unLockDesc", "Unlock this map");
		Fill(mu, m);
		// The tween's own placeholders go under the tween object.
		Fill(tween);

		LevelUI lu = Screen<LevelUI>("LevelUI");
		GameObject l = lu.levelUI = Panel(lu, "LevelUIPanel");
		lu.uiGrid = Add<UIGrid>(l, "Grid");
		GameObject tile = (lu.mapSprite = Go(lu.uiGrid.gameObject, "MapSprite").transform).gameObject;
		// Seven level tiles under one MapSprite. Put adds a UISprite to each button in place, with
		// no extra child.
		for (int j = 1; j <= 7; j++)
		{
			GameObject lv = Go(tile, "Level" + j);
			Add<UILabel>(lv, "LevelNum");
			Put(Btn(lv, "LevelSprite", lu, "LevelBtnResponse"), typeof(UISprite));
			foreach (string s in new[] { "StarLeft", "StarMid", "StarRight" }) Go(lv, "StarTrough/" + s);
		}
		lu.selected = Go(lu.uiGrid.gameObject, "selected").transform;
		Btn(l, "BackSprite", lu, "LevelBtnResponse");
		Fill(lu, l);

		// The first screen, the equipment frame, opens the equipment and the maps; each of its pages goes back to the equipment.
		AESWComm ae = Filled<AESWComm>("AESWComm", "aeswObj");
		NBtn(ae.aeswObj, "Equipment", () => { ae.ShowAESWComm(false); re.ShowRecommandEquiped(true); });
		NBtn(ae.aeswObj, "Maps", () => { ae.ShowAESWComm(false); mu.ShowMap(true); });
		// Each page in equips and weapons gets a Back button. If both arrays are empty after Fill,
		// no Back button is made.
		foreach (GameObject p in ae.equips.Concat(ae.weapons)) NBtn(p, "Back", () => { ae.ShowAESWComm(false); re.recommandEquipedObj.SetActive(true); re.RERet(); });
		UpgradeTjUI up = Filled<UpgradeTjUI>("UpgradeTjUI");
		// upgradeTjObj is a placeholder made by Filled under the UpgradeTjUI object.
		NBtn(up.upgradeTjObj, "Levels", () => { up.ShowUpgradeTj(false); mu.ShowMap(false); lu.ShowLevel(true); });
		Filled<LevelInfoUI>("LevelInfoUI", "levelInfoObj");
	}
}
