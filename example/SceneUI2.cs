/*
 * Builds the main menu scene "UI2" and its store. It makes the exit dialog, level select, store,
 * main menu, loading screen, NGUI camera, popup, recommendation panel and gift packs. The exit
 * dialog and level select are made before the store and menu, because of how buttons are found
 * while they show. StoreScreen builds the store and returns it, so the recommendation panel can
 * point at it. Where one screen's fields need separate parents, a limited Fill comes first and an
 * unlimited one follows.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The menu scene: loading, main menu, exit dialog, store with its tabs, sign-in, level select.</summary>
	static void UI2()
	{
		NewAtlas();
		GameLoader();
		Filled<GameSoundResR>("GameSoundRes");

		// The exit dialog comes first, so while it shows its Close/Rate/Exit/Game1 are the ones found.
		Exit exit = Screen<Exit>("ExitScreen");
		GameObject d = exit.exitObj = Panel(exit, "ExitDialog");
		exit.ts = d.AddComponent<TweenScale>();
		// Each lambda passes its own button name, so tapping "Rate" calls ResponseExitBtn("Rate").
		foreach (string n in new[] { "Close", "Rate", "Exit", "Game1", "Game2" })
		{
			string name = n;
			NBtn(d, n, () => exit.ResponseExitBtn(name));
		}
		// Go finds the Rate and Exit children made in the loop above, so these fields hold those
		// button objects themselves.
		exit.rate = Go(d, "Rate");
		exit.exit = Go(d, "Exit");

		// Level select lies over the store (its Back over the store's Back): made first, so while it shows its buttons are the ones found.
		LevelS ls = Screen<LevelS>("LevelS");
		GameObject lo = ls.levelObj = Panel(ls, "LevelUI");
		// The loading marker starts hidden.
		ls.loading = Go(lo, "loading", false);
		ls.level = Go(lo, "Levels").transform;
		// Twelve level buttons, each with a sprite on the button and an empty label.
		for (int i = 1; i <= 12; i++)
		{
			GameObject b = Btn(ls.level.gameObject, "Level" + i, ls, "LevelBtnResponse");
			Put(b, typeof(UISprite));
			Label(b, "Label", "");
		}
		Btns(lo, ls, "LevelBtnResponse", "Pre", "Next", "Back", "Play");
		ls.BigGiftPacksBtn8 = Btn(lo, "BigGiftPacksBtn8", ls, "LevelBtnResponse");
		Fill(ls, lo);

		// Built here, before the menu, and kept so the recommendation panel can refer to it.
		Store store = StoreScreen();

		Menu menu = Screen<Menu>("Menu");
		GameObject m = menu.menuObj = Panel(menu, "MenuUI");
		Btns(m, menu, "MenuBtnResponse", "Play", "Set", "Rate", "Game1", "Game2", "Share", "Exit", "More", "GetFreeCoins");
		menu.BigGiftPacksBtn8 = Btn(m, "BigGiftPacksBtn8", menu, "MenuBtnResponse");
		menu.BigGiftPacksBtn4 = Btn(m, "BigGiftPacksBtn4", menu, "MenuBtnResponse");
		menu.MapNameEnglish = new[] { "Secret Depot", "Wild Canyon", "Death Block", "Ghost Ship" };
		menu.MapNameChinese = new[] { "秘密仓库", "荒野峡谷", "死亡街区", "幽灵船" };

		Loading loading = Screen<Loading>("Loading");
		loading.loadObj = Panel(loading, "LoadingUI", false);
		Filled<LoadData>("LoadData");
		// The NGUI camera: fits the 800x480 layout to narrower screens and caps the frame rate.
		GameObject uiCam = Go(null, "UI Root/Camera");
		uiCam.AddComponent<Camera>();
		uiCam.AddComponent<UIRootExtend>();
		uiCam.AddComponent<MaxFPS>();

		ShowPopup popup = Screen<ShowPopup>("ShowPopup");
		GameObject pp = popup.PopupPanel = Panel(popup, "PopupPanel");
		popup.PictureName = new GameObject[9];
		// Picture0..Picture8 fill PictureName[0..8], each with an empty "num" label.
		for (int i = 0; i < 9; i++) Label(popup.PictureName[i] = Go(pp, "Picture" + i), "num", "");
		NBtn(pp, "PopupOk", popup, "hidep");

		Recommended rec = Screen<Recommended>("Recommended");
		// The recommendation screen holds the store built above.
		rec.store = store;
		GameObject r = rec.Recommend = Panel(rec, "Recommend");
		r.AddComponent<TweenScale>();
		// One declaration makes both panels and stores them in their fields.
		GameObject wp = rec.wppanel = Go(r, "wppanel"), bag = rec.Bagpanel = Go(r, "Bagpanel");
		rec.weapon = Go(wp, "weapon");
		rec.libao1 = Go(wp, "libao1");
		rec.libao2 = Go(wp, "libao2");
		rec.wpbutton = NBtn(rec.weapon, "BuyBtn", rec, "OnBuyClick").GetComponent<UIButton>();
		rec.libao1button = NBtn(rec.libao1, "Libao1Btn", rec, "OnBuyClick").GetComponent<UIButton>();
		rec.libao2button = NBtn(rec.libao2, "Libao2Btn", rec, "OnBuyClick").GetComponent<UIButton>();
		rec.bagbutton = NBtn(bag, "BagBuyBtn", rec, "OnBuyClick").GetComponent<UIButton>();
		NBtn(r, "PlayBtn", rec, "OnPlayClick");
		NBtn(r, "CloseBtn", rec, "OnCloseClick");
		// The two bag fields go under Bagpanel; Fill(rec, wp) then places every field still empty
		// under wppanel.
		Fill(rec, bag, "bagPrice", "UIInbag");
		Fill(rec, wp);

		BuyBigGiftPacks packs = Screen<BuyBigGiftPacks>("BuyBigGiftPacks");
		// packs.awards must already hold at least three slots. Award01..Award03 each get a Close
		// button that calls the screen's Close.
		for (int i = 0; i < 3; i++) NBtn(packs.awards[i] = Go(packs.gameObject, "Award0" + (i + 1)), "Close", packs, "Close");
		Filled<ShowMessage>("ShowMessage");
	}

	static Store StoreScreen()
	{
		// Builds the store screen and its tabs (map, weapon, shop, defense, settings) plus the
		// separate Sign root, then returns the store.
		Store s = Screen<Store>("Store");
		GameObject ui = s.storeObj = Panel(s, "StoreUI");
		// The background belongs to the store object, not the StoreUI panel.
		s.bgObj = Go(s.gameObject, "Bg");
		s.loading = Go(ui, "loading", false);
		Btns(ui, s, "StoreBtnResponse", "TabMap", "Set", "Back", "Rate", "Task", "ACHV", "Game1");
		// The button is the inner Defense object, but the field keeps its parent ArmorButton. The
		// next two lines follow the same pattern.
		s.ArmorButton = Btn(ui, "ArmorButton/Defense", s, "StoreBtnResponse").transform.parent.gameObject;
		s.WeaponButton = Btn(ui, "WeaponButton/Weapon", s, "StoreBtnResponse").transform.parent.gameObject;
		s.ShopButton = Btn(ui, "ShopButton/Shop", s, "StoreBtnResponse").transform.parent.gameObject;
		s.getFreeCoinsObj = Btn(ui, "GetFreeCoins", s, "StoreBtnResponse");
		s.BigGiftPacksBtn4Obj = Btn(ui, "BigGiftPacksBtn4", s, "StoreBtnResponse");
		s.BigGiftPacksBtn5Obj = Btn(ui, "BigGiftPacksBtn5", s, "StoreBtnResponse");
		s.bigGiftBtn01Obj = Btn(ui, "randomBtn01", s, "StoreBtnResponse");
		s.bigGiftBtn02Obj = Btn(ui, "randomBtn02", s, "StoreBtnResponse");
		GameObject sb = s.signBtn = Go(ui, "SignButtons");
		// The seven sign buttons go to MapBtnResponse, like the map buttons.
		for (int i = 1; i <= 7; i++) Btn(sb, "SignBtn" + i, s, "MapBtnResponse");
		s.RemainTime = Add<UILabel>(sb, "RemainTime");
		s.CanSign = Go(sb, "CanSign");
		s.NextAward = Add<UILabel>(sb, "NextAward");
		string[] tips = { "", "_1", "_2" };
		foreach (string t in tips)
		{
			GameObject tip = Go(ui, "unlockedTips" + t, false);
			// The field names are built from the suffix, so Store must have public fields with
			// exactly these names. For example, "_1" stores the unlockedTips_1 object in
			// unlockedTipsObj_1 and its label in unlockedTipsLabel_1.
			typeof(Store).GetField("unlockedTipsObj" + t).SetValue(s, tip);
			typeof(Store).GetField("unlockedTipsLabel" + t).SetValue(s, Add<UILabel>(tip, "Label"));
			Btn(tip, "unlockedSureBtn", s, "StoreBtnResponse");
		}

		// Map tab: Map1..4 with their rank score and its caption, Rank1..4, the masks, the gift bags.
		GameObject map = s.map = Go(ui, "MapPanel");
		s.rankScores = new UILabel[4];
		for (int i = 1; i <= 4; i++)
		{
			GameObject b = Btn(map, "Map" + i, s, "MapBtnResponse");
			// Map i's Score label goes to rankScores[i - 1]. Its Rank i button is nested inside
			// the map button.
			s.rankScores[i - 1] = Add<UILabel>(b, "Score");
			Label(b, "Label", "Rank");
			Btn(b, "Rank" + i, s, "MapBtnResponse");
		}
		// The mask fields are crossed in Store (Map04Mask follows map 1's lock); Map4 is always open.
		s.Map04Mask = Go(map, "Map1/Mask");
		s.Map03Mask = Go(map, "Map2/Mask");
		s.Map02Mask = Go(map, "Map3/Mask");
		Btn(map, "Play", s, "StoreBtnResponse");
		s.LevelNum = Add<UILabel>(map, "LevelNum");
		s.LevelSlider = Add<UISlider>(map, "LevelSlider");
		GiftBagInMap gifts = Add<GiftBagInMap>(map, "GiftBags");
		int[] ids = { 4, 5, 9 };
		// Bags Bag4, Bag5 and Bag9 each get an id equal to the number in their name, filling
		// bags[0..2].
		for (int i = 0; i < 3; i++) (gifts.bags[i] = Add<ShowGiftBag>(gifts.gameObject, "Bag" + ids[i])).id = ids[i];

		// Weapon tab: LW1..LW8 with their name labels, price with coin or "$" icon, unlock/equip/clips.
		GameObject w = s.weapon = Go(ui, "WeaponPanel");
		s.wps = new UISprite[8];
		for (int i = 0; i < 8; i++)
		{
			GameObject b = Btn(w, "LW" + (i + 1), s, "WeaponBtnResponse");
			// Put returns the UISprite on the button itself, which is stored in wps.
			s.wps[i] = (UISprite)Put(b, typeof(UISprite));
			Label(b, "Label", "");
		}
		s.wpPrice = Add<UILabel>(w, "Price/wpPrice");
		Go(w, "Price/Gold");
		Go(w, "Price/addfree");
		Btn(w, "Price/UnlockButton", s, "WeaponBtnResponse");
		s.equipBtn = Btn(w, "EquipButton", s, "WeaponBtnResponse");
		s.buyClips = Btn(w, "BuyClipsButton", s, "WeaponBtnResponse");
		// The clip price label is a child of the buy-clips button.
		s.clipPrice = Add<UILabel>(s.buyClips, "clipPrice");
		Fill(s, w, "force", "frate", "reload", "clips", "capacity", "infoSlider", "wpName", "equip", "selectedWp", "selectWpBg");

		GameObject shop = s.shop = Go(ui, "ShopPanel");
		Btn(shop, "CoinsButton", s, "ShopBtnResponse");
		s.watchAds = Btn(shop, "WatchAdButton", s, "ShopBtnResponse");

		GameObject def = s.defense = Go(ui, "DefensePanel");
		Btns(def, s, "DefenseBtnResponse", "Add", "Reduce", "BuyM", "Upgrade", "FreeBuyM");
		// The medical count label starts at "1".
		s.medicalCount = Label(def, "medicalCount", "1");
		Fill(s, def, "medicalPrice", "defensePoint", "armorValue", "inputCoins", "updateToNeed");

		GameObject set = s.set = Go(ui, "SetPanel");
		s.sensitivity = Slider(set, "sensitivity", s, "OnSSliderChange");
		s.smoothSpeedSlider = Slider(set, "smoothSpeedSlider", s, "OnSSliderChange2");
		s.Language = Add<UIPopupList>(set, "Language");
		s.Language.items = new List<string> { "English", "Chinese" };
		// Changing the popup calls ChangeLanguage_0 on the store.
		s.Language.onChange.Add(new EventDelegate(s, "ChangeLanguage_0"));
		MultipleLanguages title = Add<MultipleLanguages>(set, "LanguageTitle");
		// The tag goes on the title object; its UILabel is added in place just below.
		title.tag = "SetLanguage";
		title.english = "Language";
		title.chinese = "语言";
		Put(title.gameObject, typeof(UILabel));
		Fill(s, set, "sensitivityV", "smoothSpeedLabel");

		// Sign is its own hidden root, not under the store. The store keeps only its GameObject.
		Sign sign = Add<Sign>(null, "Sign", false);
		s.sign = sign.gameObject;
		sign.gameObject.AddComponent<TweenScale>();
		sign.DayBtns = new List<GameObject>();
		for (int i = 1; i <= 7; i++)
		{
			// Days Day1..Day7, each with four state children, are added to DayBtns in order.
			GameObject day = NBtn(sign.gameObject, "Day" + i, sign, "ClickSignBtn");
			foreach (string c in new[] { "lableday", "signed", "canSign", "notSign" }) Go(day, c);
			sign.DayBtns.Add(day);
		}
		NBtn(sign.gameObject, "SignClose", sign, "ClickCloseBtn");
		Fill(sign);
		// Runs last, so only the store fields not set above get placeholders, under the StoreUI
		// panel.
		Fill(s, ui);
		return s;
	}
}
