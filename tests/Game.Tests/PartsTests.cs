/*
 * Tests of single components, mostly added by hand to a map1 or UI2 run and driven through
 * Host.Step, Wait or SendMessage. Reload records the sound log frame by frame so the tests can
 * check when each clip plays, and Enemy builds a RoleI for the enemy cases. Some cases change
 * settings that outlast a test, such as the screen size or Console.Error, and put them back in a
 * finally block or before they assert. Only some cases end by checking Host.Errors.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Parts of any scene: weapon sounds, effects, small helpers, the enemy base, statistics and payment.
/// Nothing in src/ calls the sound controllers, the effects or RoleI's hooks: the tests call them as
/// their callers would (the FPS kit's animation events, an effect prefab, a derived enemy).
/// </summary>
public class PartsTests : GameTest
{
	/// <summary>The reload a weapon's animation starts: each clip with the second it plays at.</summary>
	static string Reload(Action clipSound, float seconds)
	{
		// Runs frames 0 to seconds*60, counting each Host.Step as a sixtieth of a second. Sounds
		// that appear before frame f's step are labelled f/60, so a sound played by clipSound
		// itself is "@0", and one played during the 15th step is "@0.25". Times are written with
		// at most two decimals and a dot in any culture.
		AudioSource.Played.Clear();
		clipSound();
		List<string> heard = new List<string>();
		for (int f = 0; f <= seconds * 60; f++)
		{
			for (int i = heard.Count; i < AudioSource.Played.Count; i++) heard.Add(AudioSource.Played[i] + "@" + (f / 60f).ToString("0.##", CultureInfo.InvariantCulture));
			Host.Step();
		}
		return string.Join(" ", heard);
	}

	[Fact]
	public void BoughtWa2000ShootsAndReloadsWithItsSounds()
	{
		Start("UI2");
		PlayerRManager.player.setCoins(30000); // many rounds' coins
		Wait(6);
		Click("Play");
		Click("Weapon");
		Click("LW7");
		Click("UnlockButton");
		// A new run of map1 on the same prefs folder has the bought WA2000 among its weapons.
		Start("map1");
		GameObject gun = Scenes.Active("Weapons/WA2000");
		AudioSource.Played.Clear();
		gun.SendMessage("ShootSound");
		Assert.Equal(new[] { "Shoot" }, AudioSource.Played);
		Assert.Equal("clipout@0 clipin@1 clipin2@2.2 clipin3@3.7", Reload(() => gun.SendMessage("ClipSound"), 4));
		// With sound off, the reload plays nothing at all.
		GameR.bSound = false;
		gun.SendMessage("ShootSound");
		Assert.Equal("", Reload(() => gun.SendMessage("ClipSound"), 4));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void ReloadChainsRunAtTheirTimesAndStopWhenMuted()
	{
		Start("map1");
		// The AK47 uses the M4 controller, SL8G the M60g one and M400 the M249 one, each with its
		// own chain of clip sounds.
		Assert.Equal("clipout@0 clipin@0.25 boltpull@0.85", Reload(Host.Find("Weapons/AK47").GetComponent<M4SoundController>().ClipSound, 1));
		M60gSoundController m60 = Host.Find("Weapons/SL8G").GetComponent<M60gSoundController>();
		Assert.Equal("clipout@0 clipin@1 clipin2@2 clipin3@2.5 clipin4@3", Reload(m60.ClipSound, 3.5f));
		Assert.Equal("clipout@0 clipin@1.6", Reload(Host.Find("Weapons/M400").GetComponent<M249SoundController>().ClipSound, 2.5f));
		AudioSource.Played.Clear();
		m60.ClipSound();
		Wait(1.1f);
		// Sound is turned off 1.1 s into the chain, after clipin at 1 s, so clipin2 and the later
		// clips never play.
		GameR.bSound = false;
		Wait(2.5f);
		Assert.Equal(new[] { "clipout", "clipin" }, AudioSource.Played);
	}

	[Fact]
	public void MinigunSpinsDownOncePerBurstAndIdlesAfter1669Ms()
	{
		Start("map1");
		M249SoundController m = Host.Find("Weapons/M400").GetComponent<M249SoundController>();
		AudioSource.Played.Clear();
		m.ShootSound();
		// A second SpinUpDown in the same burst adds no second spindown.
		m.SpinUpDown();
		m.SpinUpDown();
		Assert.Equal(new[] { "m134-2", "spindown" }, AudioSource.Played);
		// The spin-down flag is still set at 1.6 s and cleared by 1.7 s.
		Wait(1.6f);
		Assert.True(M249SoundController.bSpinDown);
		Wait(0.1f);
		Assert.False(M249SoundController.bSpinDown);
		m.ShootSound();
		// With sound off, SpinUpDown still sets the flag but plays nothing, so the log stays at 3
		// entries.
		GameR.bSound = false;
		m.SpinUpDown();
		Assert.Equal(3, AudioSource.Played.Count);
		Assert.True(M249SoundController.bSpinDown);
		Wait(1.7f);
		Assert.False(M249SoundController.bSpinDown);
	}

	[Fact]
	public void LoopedEffectStopsAfterItsDurationAndDemoPartsMove()
	{
		Start("map1");
		GameObject fx = new GameObject("Fire");
		fx.AddComponent<CFX_AutoStopLoopedEffect>();
		CFX_Demo_Translate move = fx.AddComponent<CFX_Demo_Translate>();
		GameObject cam = new GameObject("DemoCamera");
		cam.transform.position = new Vector3(10, 0, 0);
		cam.AddComponent<CFX_Demo_RotateCamera>().rotationCenter = new GameObject("Center").transform;
		Wait(2.4f);
		Assert.True(fx.particleSystem.isPlaying);
		// The effect moves at about 30 units a second, 72 at 2.4 s; it stops playing between 2.4
		// and 2.6 s, and the 75 at 3 s is 2.5 s of travel.
		Assert.Equal(72f, fx.transform.position.z, 1);
		Wait(0.2f);
		Assert.False(fx.particleSystem.isPlaying);
		Assert.False(move.enabled);
		Wait(0.4f);
		Assert.Equal(75f, fx.transform.position.z, 0);
		// The camera starts at (10,0,0) around a centre at the origin and ends at (0,0,-10); once
		// the static rotating flag is false it stays there.
		Assert.True(cam.transform.position == new Vector3(0, 0, -10));
		CFX_Demo_RotateCamera.rotating = false;
		Wait(1);
		Assert.True(cam.transform.position == new Vector3(0, 0, -10));
	}

	[Fact]
	public void MenuCameraFitsNarrowScreensCapsFpsAndSplashEndsEarly()
	{
		// With a 640-wide screen, 1.25 equals 800 / 640, the default width over the narrow one at
		// the same height; the frame rate is set to 60 from -1 and MaxFPS then switches itself
		// off.
		Application.targetFrameRate = -1;
		Host.ScreenWidth = 640;
		try { Start("UI2"); } finally { Host.ScreenWidth = 800; }
		GameObject cam = Host.Find("UI Root/Camera");
		Assert.Equal(1.25f, cam.camera.orthographicSize, 3);
		Assert.Equal(60, Application.targetFrameRate);
		Assert.False(cam.GetComponent<MaxFPS>().enabled);
		Assert.True(Shown("Loading/LoadingUI"));
		// The splash ends early by this message, and the menu is up 0.5 s later.
		Host.Find("Loading").SendMessage("HideLoadingDeleay"); // the Android side, when its splash ends
		Wait(0.5f);
		Assert.True(Shown("Menu/MenuUI"));
		Click("Play");
		Wait(5);
		Assert.Equal(GameState.MAP, GameR.gameState);
		Assert.False(Shown("Menu/MenuUI"));
	}

	[Fact]
	public void PainFadeFadesOutThenRemovesItselfAndItsTexture()
	{
		Start("map1");
		GameObject pain = new GameObject("PainFade");
		PainFade fade = pain.AddComponent<PainFade>();
		fade.painFadeObj = pain;
		// Halfway through the 2 s fade the alpha is 0.5; after 2.1 s the object and its texture
		// are destroyed, and a destroyed Unity object converts to false.
		fade.FadeIn(Color.red, 2f);
		Texture texture = pain.guiTexture.texture;
		Wait(1);
		Assert.Equal(0.5f, pain.guiTexture.color.a, 1);
		Wait(1.1f);
		Assert.False(pain);
		Assert.False(texture);
	}

	[Fact]
	public void LookAtTargetTurnsGraduallyAndPanFollowsTheMouseWhilePaused()
	{
		Start("map1");
		GameObject eye = new GameObject("Eye"), target = new GameObject("Target");
		target.transform.position = new Vector3(10, 0, 0);
		eye.AddComponent<LookAtTarget>().target = target.transform;
		Host.Step();
		// After one step the eye has turned 12 of the 90 degrees toward the target, and it faces
		// it fully 2 s later.
		Assert.Equal(12f, eye.transform.eulerAngles.y, 0);
		Wait(2);
		Assert.Equal(90f, eye.transform.eulerAngles.y, 1);
		// With time stopped, the pan still follows the mouse at the right edge and at mid height,
		// turning 5 degrees in yaw and none in pitch.
		Time.timeScale = 0;
		Input.mousePosition = new Vector3(800, 240, 0);
		GameObject widget = new GameObject("Widget");
		widget.AddComponent<PanWithMouse>();
		Wait(3);
		Input.mousePosition = Vector3.zero;
		Assert.Equal(5f, widget.transform.localEulerAngles.y, 1);
		Assert.Equal(0f, widget.transform.localEulerAngles.x, 1);
	}

	[Fact]
	public void SubPanelsTurnUniformAndTheirClipAreaFollows()
	{
		Host.ScreenWidth = 1000;
		Host.ScreenHeight = 600;
		UIPanel[] p = new UIPanel[3];
		try
		{
			Start("map1");
			Type[] kinds = { typeof(SubPanelPosition), typeof(SubPanelPosition2), typeof(SubPanelPosition3) };
			for (int i = 0; i < 3; i++)
			{
				GameObject g = new GameObject("Panel" + i);
				// Each panel is scaled (2, 1.5, 1) with the clip range (10, 20, 100, 200) on a
				// 1000 by 600 screen.
				g.transform.localScale = new Vector3(2, 1.5f, 1);
				Transform grid = new GameObject("Grid").transform;
				grid.parent = g.transform;
				grid.localScale = Vector3.one;
				p[i] = g.AddComponent<UIPanel>();
				p[i].clipRange = new Vector4(10, 20, 100, 200);
				g.AddComponent(kinds[i]);
			}
			Wait(0.6f);
		}
		finally { Host.ScreenWidth = 800; Host.ScreenHeight = 480; }
		// SubPanelPosition scales the clip by the panel's scale, (20, 30, 200, 300);
		// SubPanelPosition2 keeps it; SubPanelPosition3 multiplies it by 1.25, which is 1000 /
		// 800. The first two also reset the panel's scale to one, and the grid below keeps its
		// world scale of (2, 1.5, 1).
		Assert.Equal(new Vector4(20, 30, 200, 300), p[0].clipRange);
		Assert.True(p[0].transform.localScale == Vector3.one);
		Assert.Equal(new Vector4(10, 20, 100, 200), p[1].clipRange);
		Assert.True(p[1].transform.localScale == Vector3.one);
		Assert.Equal(new Vector4(12.5f, 25, 125, 250), p[2].clipRange);
		Assert.True(p[0].transform.GetChild(0).lossyScale == new Vector3(2, 1.5f, 1));
	}

	[Fact]
	public void PrefabRootLetsItsChildrenGoAndLevelButtonLoadsItsScene()
	{
		Start("UI2");
		GameObject holder = Host.MakePrefab(new GameObject("Holder"));
		RemovePrefabRoot remove = holder.AddComponent<RemovePrefabRoot>();
		remove.children = new GameObject[2];
		for (int i = 0; i < 2; i++) (remove.children[i] = new GameObject("Part" + i)).transform.parent = holder.transform;
		// The clone's RemovePrefabRoot detaches the children in its list and removes the clone
		// after one step.
		UnityEngine.Object.Instantiate(holder);
		Host.Step();
		Assert.Null(Host.Find("Holder(Clone)"));
		Assert.Null(Host.Find("Part1").transform.parent);
		new GameObject("ToMap2").AddComponent<LoadLevelOnClick>().levelName = "map2";
		Click("ToMap2");
		Assert.Equal("map2", Application.loadedLevelName);
	}

	/// <summary>An enemy as a gangster prefab would hold it: RoleI with its head, seeing through the Default layer.</summary>
	static RoleI Enemy(Vector3 at)
	{
		GameObject e = new GameObject("Enemy");
		e.transform.position = at;
		RoleI r = e.AddComponent<RoleI>();
		r.headObj = new GameObject("Head").transform;
		r.headObj.parent = e.transform;
		r.headObj.localPosition = new Vector3(0, 1.6f, 0);
		// A mask of 1 is the Default layer only, so rays stop only at objects on that layer.
		r.layerMask = 1;
		r.SetPlayerTag("Player");
		r.SetTowardTag("Player");
		return r;
	}

	[Fact]
	public void EnemyGoesToTheMapsPointsDispatchesItsStateAndPaysForItsDeath()
	{
		Start("map1");
		RoleI r = Enemy(new Vector3(0, 0, 30));
		// The hide and walk points lie on the line z = 10 times the current map index, or at the
		// origin.
		float z = 10 * GameR.mapManager.GetCurMapIndex();
		r.SendMessage("StartRole"); // a derived enemy's Start
		// Twenty rounds give the random choice of a point many chances to land outside the allowed
		// set.
		for (int i = 0; i < 20; i++)
		{
			r.ChangeRoleState(RoleState.Hide);
			Assert.Contains(r.destination, new[] { Vector3.zero, new Vector3(5, 0, z), new Vector3(15, 0, z) });
			r.ChangeRoleState(RoleState.RandomWalk);
			Assert.Contains(r.destination, new[] { Vector3.zero, new Vector3(0, 0, z), new Vector3(10, 0, z), new Vector3(5, 0, z), new Vector3(15, 0, z) });
		}
		TextWriter err = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		// The finding state is dispatched by writing "PlayFindingPlayerAi" to Console.Error, which
		// is captured for the check.
		r.SetRoleState(RoleState.FindingPlayer);
		r.SendMessage("UpdateRole"); // a derived enemy's Update
		Console.SetError(err);
		Assert.Equal("PlayFindingPlayerAi", log.ToString().Trim());
		Assert.Equal(Host.Find("Player").transform, RoleI.playerObj);
		r.ApplyDamage(false);
		int coins = PlayerRManager.player.coins;
		r.SendMessage("RoleDIe");
		// A killed enemy pays 60 coins and shows "+60".
		Assert.Equal(coins + 60, PlayerRManager.player.coins);
		Assert.Equal(60, GameManagerR.rewardCoins);
		Assert.Equal("+60", Text("QDT/coins"));
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void EnemySeesOnlyAheadWithNothingBetweenAndTurnsWhenHit()
	{
		Start("map1");
		Transform player = Host.Find("Player").transform;
		RoleI r = Enemy(new Vector3(0, 0, 20));
		r.SetTowardPlayer(player);
		Assert.False(r.CanSeeTarget(player));
		// The enemy turns for up to 600 steps until it faces the player; before that it cannot see
		// him.
		for (int i = 0; i < 600 && !r.TowardTarget(player); i++) Host.Step();
		Assert.True(r.CanSeeTarget(player));
		GameObject wall = new GameObject("Wall");
		wall.transform.position = new Vector3(0, 1, 10);
		// A box between the enemy and the player blocks the view.
		wall.AddComponent<BoxCollider>().size = new Vector3(4, 4, 1);
		Assert.False(r.CanSeeTarget(player));
		GameObject above = new GameObject("Above");
		above.transform.position = new Vector3(0.3f, 50, 20);
		// An object 50 units above but 0.3 to the side counts as near with the default range,
		// while the player is not within 19.9.
		Assert.True(r.NearTarget(above.transform));
		Assert.False(r.NearTarget(player, 19.9f));
		// Facing +z with no rotation, a hit counts one for the player, starts Fighting and turns
		// the enemy to 180 degrees.
		r.transform.rotation = Quaternion.identity;
		int hits = PlayerRManager.player.shoothited;
		r.ApplyDamage(true);
		Assert.Equal(hits + 1, PlayerRManager.player.shoothited);
		Assert.Equal(RoleState.Fighting, r.roleState);
		Assert.Equal(180f, r.transform.eulerAngles.y, 1);
		// A dead enemy does not count further hits, so the count stays at 1.
		r.SetRoleState(RoleState.Die);
		r.ApplyDamage(false);
		Assert.Equal(1, r.hitedCount);
	}

	[Fact]
	public void StoreReportsPurchasesToStatisticsAndAnUnpaidGunStaysLocked()
	{
		Start("UI2");
		Wait(6);
		Click("Play");
		Click("Weapon");
		Click("LW1");
		AndroidJavaClass.Calls.Clear();
		Click("BuyClipsButton");
		const string side = "com.sdkUnityAccident.UnityApiNovAccident.";
		// Buying clips reports the goods bought and the coins spent, both tagged pos2.
		Assert.Equal(new[] { side + "buyGoods(Ammo, 5, pos2)", side + "consumeGoods(Coins, 100, pos2)" }, AndroidJavaClass.Calls);
		int coins = PlayerRManager.player.coins;
		Click("LW4"); // AK47, sold for money
		// The AK47 is sold for money; unpaid, it leaves the coins and the gun unchanged and
		// reports nothing beyond the two calls above.
		Host.Click(Scenes.Active("UnlockButton"));
		Assert.True(Shown("LoadData/loadDataObj"));
		Wait(0.1f);
		Assert.False(Shown("LoadData/loadDataObj"));
		Assert.False(GameR.weaponManager.GetWeapon(3).active);
		Assert.Equal(coins, PlayerRManager.player.coins);
		Assert.Equal(2, AndroidJavaClass.Calls.Count);
		Assert.Empty(Host.Errors);
	}

	[Fact]
	public void RoundStartReachesStatisticsUnlessSwitchedOff()
	{
		Start("map1");
		Assert.Contains(AndroidJavaClass.Calls, c => c.Contains(".startGameLevels("));
		AndroidJavaClass.Calls.Clear();
		// With IsTongJi off, leaving the round sends no statistics calls.
		GameR.Instance.IsTongJi = false;
		Click("Pause");
		Click("Exit");
		Wait(1);
		Assert.Empty(AndroidJavaClass.Calls);
	}
}
