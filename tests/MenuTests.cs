/*
 * Drives the title and menu scenes through the GameTest host. The helpers set PlayerPrefs, choose
 * the start time and load scene 0; tests then tap or drag controls found among the GUI records
 * drawn on the last frame, and check PlayerPrefs, the Reports log and scene objects. Billing
 * answers are raised through the static IABAndroidManager events. The network tests start a local
 * Python server process and hand its port to the game through GAME_HOSTS, which the server
 * restores when disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

// The title, the level-select menu and its panels, the coins store, the back key, rate-it and the stats server.
public class MenuTests : GameTest
{
	// The menu at the play spot (Time.time under 1) or, after the first second, back at a saved level point.
	static void Menu(int point = -1, bool rate = false)
	{
		// RateIt is stored as 1 unless rate is asked for, so the rate dialog does not cover the
		// menu.
		if (!rate) PlayerPrefs.SetInt("RateIt", 1);
		// A negative point leaves any stored camPosId as it is.
		if (point >= 0) PlayerPrefs.SetInt("camPosId", point);
		Time.time = point >= 0 ? 5 : 0;
		Load(0);
	}

	// The last control drawn on screen (the topmost) with this text or image.
	static GUIRecord Control(string textOrImage)
	{
		// Only records whose rect overlaps the screen vertically count, so a panel parked above
		// the screen is skipped. Null text is treated as empty, and the last record drawn wins.
		return GUI.Drawn.LastOrDefault(r => (r.Image == textOrImage || (r.Text ?? "").Contains(textOrImage)) && r.Rect.yMax > 0 && r.Rect.y < Screen.height);
	}

	/// <summary>
	/// Taps the centre of the record's rect.
	/// </summary>
	static void TapAt(GUIRecord r) { Tap(r.Rect.x + r.Rect.width / 2, r.Rect.y + r.Rect.height / 2); }
	// Taps a control, then steps the frames that show what it changed.
	static void TapOn(string textOrImage, int after = 1)
	{
		var r = Control(textOrImage);
		Assert.True(r != null, "no control " + textOrImage);
		TapAt(r);
		Frames(after);
	}

	/// <summary>
	/// The slide handle of the settings panel is the record whose tooltip is canSlide.
	/// </summary>
	static GUIRecord Handle() { return GUI.Drawn.First(r => r.Tooltip == "canSlide"); }
	static game_menu_settings Settings() { return Script<game_menu_settings>("settings"); }
	static void OpenPanel()
	{
		TapAt(Handle());
		// The panel is open at -20; closed, it rests at -431.
		Until(() => Settings().gMenuPossY == -20, 1, "panel down");
	}

	static void AtPoint(int k)
	{
		var cam = Obj("Main Camera").transform;
		// Needs both the stored point and the camera within 0.4 of it, since camPosId may change
		// before the camera arrives.
		Until(() => PlayerPrefs.GetInt("camPosId") == k && Vector3.Distance(cam.position, MenuScene.Point(k)) < 0.4f, 3, "camera at point " + k);
	}

	// Steps frames while real time passes, for replies coming over the network.
	static void UntilReal(Func<bool> condition, string what)
	{
		// Each check sleeps 10 ms of real time, so a reply from the server process has time to
		// arrive while frames are stepped.
		Until(() => { Thread.Sleep(10); return condition(); }, 30, what);
	}

	[Fact]
	public void TitleFillsTheWidthAt4To3AndATouchOpensTheMenu()
	{
		Load(Build.TitleIndex);
		var inset = Script<GUITexture>("title").pixelInset;
		// The 4:3 title image fills the full 800 width at 600 high, placed at y -60.
		Assert.Equal(new[] { 0f, -60f, 800f, 600f }, new[] { inset.x, inset.y, inset.width, inset.height });
		// The title waits for input: three frames later it is still loaded, and a tap loads the
		// menu.
		Frames(3);
		Assert.Equal(Build.TitleIndex, Application.loadedLevel);
		Tap(400, 240);
		Assert.Contains("scene 0 loaded", Reports);
	}

	[Fact]
	public void MenuCameraMovesBetweenLevelPointsAndTurnsWithTilt()
	{
		Menu();
		var hint = Script<GUITexture>("doubleTap");
		// The double-tap hint fades in to 0.5 at a fixed inset and then animates through its
		// frames.
		Until(() => hint.color.a >= 0.5f, 1, "double-tap hint");
		Assert.Equal(new[] { 652f, 128f, 174f }, new[] { hint.pixelInset.x, hint.pixelInset.width, hint.pixelInset.height });
		Until(() => hint.texture.name == "2", 2, "hint animation");
		// The left stop trigger pushes back a move past the first point.
		Input.HostButton("Left");
		Frames(1);
		Assert.Equal(-3, game_menu_touch.camVelosity);
		Until(() => game_menu_touch.camVelosity >= 4, 1, "push back");

		// The play spot flashes and sends the camera to level 1.
		Tap(400, 240);
		Assert.True(Obj("playParticle").particleEmitter.emit);
		Assert.Equal("stoune_texture2", Obj("Box001wall").renderer.material.mainTexture.name);
		Assert.Contains("sound playClick on Main Camera", Reports);
		AtPoint(1);
		Until(() => !Obj("playParticle").particleEmitter.emit, 1.5f, "flash over");
		Assert.Equal("stoune_texture", Obj("Box001wall").renderer.material.mainTexture.name);

		Input.HostButton("Right");
		AtPoint(2);
		Input.HostButton("Left");
		AtPoint(1);
		// A drag to the right moves back one point and a drag to the left moves forward one.
		Drag(300, 420, 340, 420, 1);
		AtPoint(0);
		Drag(600, 420, 560, 420, 1);
		AtPoint(1);

		// Back at the last point after the first second; the right stop trigger pushes back at the end.
		Menu(19);
		// After the first second, the camera is placed exactly on the saved point at load.
		Assert.Equal(MenuScene.Point(19), Obj("Main Camera").transform.position);
		Input.HostButton("Right");
		AtPoint(20);
		Until(() => game_menu_touch.camVelosity <= -4, 1, "push back at the end");

		// Tilt turns the yaw 0.2 degrees a second, within 176..178: long frames make it quick.
		var cam = Obj("Main Camera").transform;
		// At 0.5 s a frame, four frames are 2 seconds, taking the yaw from 177 to about 177.4. Ten
		// more frames reach the 178 limit, and 25 frames of opposite tilt (12.5 s) come down to
		// the 176 limit. The finally block restores the 0.02 frame time.
		Host.FrameTime = 0.5f;
		try
		{
			Input.HostAcceleration = new Vector3(0, -1, 0);
			Frames(4);
			Assert.InRange(cam.eulerAngles.y, 177.3f, 177.5f);
			Frames(10);
			Assert.InRange(cam.eulerAngles.y, 177.99f, 178.01f);
			Input.HostAcceleration = new Vector3(0, 1, 0);
			Frames(25);
			Assert.InRange(cam.eulerAngles.y, 175.99f, 176.01f);
		}
		finally { Host.FrameTime = 0.02f; }
	}

	[Fact]
	public void TappingAnOpenLevelButtonClicksLiftsItAndLoadsTheLevel()
	{
		Menu(1);
		var button = Obj("button_1").transform;
		// Level 1 shows no lock, while level 2 is locked at this progress.
		Assert.False(button.Find("zamok").renderer.enabled);
		Assert.True(Obj("button_2").transform.Find("zamok").renderer.enabled);
		float y0 = button.localPosition.y;
		// The tap plays the press sound, and the button rises at least 0.2 before level 1 loads.
		Tap(400, 240);
		Assert.Contains("sound buttonPress on buttonAudio", Reports);
		Until(() => Application.loadedLevel == 1, 2, "level 1");
		Assert.True(button.localPosition.y - y0 >= 0.2f);
		Frames(1);
		Assert.Contains("scene 1 loaded", Reports);
	}

	// Level 2 (cost 5) from the menu: locked past levelComplit + 1, the shop while unpaid, loads once paid; a swipe is no tap.
	[Theory]
	[InlineData(0, 0, "locked")]
	[InlineData(1, 0, "shop")]
	[InlineData(1, 1, "load")]
	[InlineData(1, 1, "swipe")]
	public void LevelButtonFollowsTheLockAndPaidRules(int complete, int paid, string outcome)
	{
		PlayerPrefs.SetInt("levelComplit", complete);
		PlayerPrefs.SetInt("PaydLevel_2", paid);
		Menu(2);
		if (outcome == "swipe")
		{
			Hold(0, 400, 240);
			Input.HostButton("Left");
			Frames(10);
			Release(0);
		}
		else Tap(400, 240);
		if (outcome == "load") { Until(() => Application.loadedLevel == 2, 2, "level 2"); return; }
		// Locked and swiped cases stay in the menu for 40 frames. Only the unpaid case opens the
		// shop, with level 2 and its cost of 5 stored.
		Frames(40);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(outcome == "shop" ? 1 : 0, PlayerPrefs.GetInt("ShowShop"));
		if (outcome != "shop") return;
		Assert.Equal(2, PlayerPrefs.GetInt("NextLevelNumber"));
		Assert.Equal(5, PlayerPrefs.GetInt("NextLevelCost"));
		Assert.NotNull(Control("need to pay \n5 coins."));
	}

	[Fact]
	public void SettingsPanelPullsDownShowsStatsAndOpensTheStoreAndTheGamesLink()
	{
		PlayerPrefs.SetInt("allGold", 123);
		PlayerPrefs.SetInt("allKey", 4);
		// Six gem keys, shown as shares that fit twelve gems per colour, truncated: 2 red give
		// 16%, 3 blue 25% and 1 green 8%.
		foreach (var gem in new[] { "red_1", "red_12", "green_1", "blue_2", "blue_3", "blue_4" }) PlayerPrefs.SetInt(gem, 1);
		PlayerPrefs.SetInt("allTime", 3725);
		Menu();
		var s = Settings();
		Assert.Equal(-431, s.gMenuPossY);
		OpenPanel();
		// When open, the handle sits at y 400.
		Assert.Equal(400, Handle().Rect.y);
		var texts = GUI.Drawn.Select(r => r.Text).ToList();
		foreach (var t in new[] { "123", "4", "16%", "25%", "8%", "01:02:05" }) Assert.Contains(t, texts);
		// The Menu key closes the open panel.
		Input.HostKey(KeyCode.Menu);
		Until(() => s.gMenuPossY <= -431, 1, "panel up");

		// Dragging the handle down past the middle opens it; a short drag up that ends over the store
		// button lets the panel glide back and opens no store; a long one closes it.
		Drag(397, 20, 397, 460, 20);
		Until(() => s.gMenuPossY == -20, 1, "panel dragged down");
		Drag(397, 430, 397, 30, 5);
		Until(() => s.gMenuPossY == -20, 1, "panel back down");
		Drag(397, 430, 397, 20, 20);
		Until(() => s.gMenuPossY <= -431, 1, "panel dragged up");
		Assert.Equal(0, PlayerPrefs.GetInt("ShowShop"));

		OpenPanel();
		// The logo opens the studio's games link; the store button sets ShowShop to 2, draws the
		// store and closes the panel.
		TapOn("tn_logo_png");
		Until(() => Reports.Contains("open url http://games.studio.example/store/android.php"), 1, "games link");
		TapOn("button_open_shop_eng");
		Assert.Equal(2, PlayerPrefs.GetInt("ShowShop"));
		Assert.NotNull(Control("Coins Store"));
		Until(() => s.gMenuPossY <= -431, 1, "panel up");
	}

	[Theory]
	[InlineData(3725, "01:02:05")]
	[InlineData(90061, "01:01:01")]
	public void SettingsPanelShowsTotalTimeAsHoursMinutesSeconds(int seconds, string shown)
	{
		PlayerPrefs.SetInt("allTime", seconds);
		Screen.width = 640;
		Menu();
		OpenPanel();
		// On a 640-wide screen, controls scale by 640 / 800 = 0.8, so the handle's x of 315
		// becomes 252.
		Assert.Equal(315 * 0.8, Handle().Rect.x, 2);
		Assert.Contains(shown, GUI.Drawn.Select(r => r.Text));
	}

	// Saved -1: first run (on); 0: saved off. Each tap flips the setting and saves it.
	[Theory]
	[InlineData(-1)]
	[InlineData(0)]
	public void SoundAndMusicTogglesFlipAndSaveTheSetting(int saved)
	{
		if (saved == 0) { PlayerPrefs.SetInt("allVolume", 0); PlayerPrefs.SetInt("musicVolume", 0); }
		Menu();
		OpenPanel();
		var musik = Obj("musik").audio;
		int on = saved == 0 ? 0 : 1;
		// Three rounds check on, off and on again. Each round checks the stored values, the
		// listener volume and the menu music at 0.4 when on, then taps both toggles.
		for (int i = 0; i < 3; i++, on = 1 - on)
		{
			Assert.Equal(on, PlayerPrefs.GetInt("allVolume"));
			Assert.Equal(on, PlayerPrefs.GetInt("musicVolume"));
			Assert.Equal(on, AudioListener.volume);
			Assert.Equal(on * 0.4f, musik.volume);
			TapOn(on == 1 ? "volume_on" : "volume_off");
			TapOn(on == 1 ? "music_on" : "music_off");
		}
	}

	[Fact]
	public void PayingCoinsForALevelMarksItPaidAndLoadsIt()
	{
		PlayerPrefs.SetInt("levelComplit", 1);
		PlayerPrefs.SetInt("allGold", 30);
		Menu(2);
		Tap(400, 240);
		Assert.NotNull(Control("To open the next level\nneed to pay \n5 coins."));
		// With 30 coins and a cost of 5, OK leaves 25, marks level 2 paid and loads it.
		TapOn("button_ok_png");
		Assert.Equal(25, PlayerPrefs.GetInt("allGold"));
		Assert.Equal(1, PlayerPrefs.GetInt("PaydLevel_2"));
		Until(() => Application.loadedLevel == 2, 1, "level 2");
		Frames(1);
		Assert.Contains("scene 2 loaded", Reports);
	}

	[Theory]
	[InlineData(5)]
	[InlineData(4)]
	public void PayingNeedsTheCostInCoinsElseOffersTheStore(int gold)
	{
		PlayerPrefs.SetInt("allGold", gold);
		Menu();
		// Setting ShowShop to 1 with a next level and a cost opens the pay dialog directly.
		// Exactly the cost is enough and leaves 0 coins.
		PlayerPrefs.SetInt("NextLevelNumber", 3);
		PlayerPrefs.SetInt("NextLevelCost", 5);
		PlayerPrefs.SetInt("ShowShop", 1);
		Frames(1);
		TapOn("button_ok_png");
		Assert.Equal(gold >= 5 ? 1 : 0, PlayerPrefs.GetInt("PaydLevel_3"));
		if (gold >= 5)
		{
			Assert.Equal(0, PlayerPrefs.GetInt("allGold"));
			Until(() => Application.loadedLevel == 3, 1, "level 3");
			return;
		}
		// One coin short, ShowShop 3 shows the need of 5 against the 4 held. Its store button
		// moves on to the store without taking coins.
		Assert.Equal(3, PlayerPrefs.GetInt("ShowShop"));
		Assert.NotNull(Control("Need:\n\nYou have:"));
		Assert.NotNull(Control("5"));
		Assert.NotNull(Control("4"));
		TapOn("button_open_shop_eng");
		Assert.Equal(2, PlayerPrefs.GetInt("ShowShop"));
		Assert.Equal(4, PlayerPrefs.GetInt("allGold"));
	}

	[Fact]
	public void CoinsStoreSendsPurchasesToBillingAndShowsItsAnswers()
	{
		var asked = new List<string>();
		// Collects the product ids of failed purchases; the handler is removed in finally so later
		// tests are unaffected.
		Action<string> failed = asked.Add;
		IABAndroidManager.purchaseFailedEvent += failed;
		try
		{
			Menu();
			PlayerPrefs.SetInt("ShowShop", 2);
			Frames(2);   // the store asks the billing service, which answers "supported"
			Assert.NotNull(Control("Coins Store"));
			var pack = Control("button_buy_coins_600");

			// "Open all" first checks previous purchases, then buys.
			TapOn("button_open_all", 0);
			Assert.NotNull(Control("Checking previous purchases"));
			Frames(2);
			Assert.Equal(1, PlayerPrefs.GetInt("TryToRestore"));
			TapOn("button_ok_png");

			// Buying shows the waiting text and reports a connection check; the next frame reports
			// the purchase failed.
			TapOn("button_buy_coins_600", 0);
			Assert.NotNull(Control("Waiting for purchasing"));
			Assert.Contains("web: GET http://google.com", Reports);
			Frames(1);
			Assert.NotNull(Control("purchase FAILED"));
			TapOn("button_ok_png");

			TapOn("button_buy_coins_1500");
			IABAndroidManager.RaisePurchaseCancelled("mediumpack");
			Frames(1);
			Assert.NotNull(Control("CANCELED"));
			TapOn("button_ok_png");

			// The largest pack ends in No Internet Access within 5 seconds.
			TapOn("button_buy_coins_2500", 0);
			Until(() => Control("No Internet Access") != null, 5, "no internet");
			TapOn("button_ok_png");
			// The failed-purchase listener saw all four products in tap order, the cancelled one
			// included.
			Assert.Equal(new[] { "openall", "smallpack", "mediumpack", "largepack" }, asked);

			// The top-right corner closes the store.
			TapAt(GUI.Drawn.Last(r => r.Kind == "Button" && r.Image == null && r.Text == "" && r.Tooltip == ""));
			Until(() => PlayerPrefs.GetInt("ShowShop") == 0, 1, "store closed");
			Frames(1);
			Assert.Null(Control("Coins Store"));

			// A pack tapped as the store opens, before billing has answered.
			Hold(0, pack.Rect.x + pack.Rect.width / 2, pack.Rect.y + pack.Rect.height / 2);
			PlayerPrefs.SetInt("ShowShop", 2);
			Release(0);
			Assert.NotNull(Control("can't connect"));
			TapOn("button_ok_png");
			Assert.Null(Control("can't connect"));

			// "Open all" is offered only before level 19.
			PlayerPrefs.SetInt("levelComplit", 19);
			Frames(1);
			Assert.Null(Control("button_open_all"));
			Assert.NotNull(Control("button_buy_coins_600"));
		}
		finally { IABAndroidManager.purchaseFailedEvent -= failed; }
	}

	[Theory]
	[InlineData("smallpack", 500)]
	[InlineData("mediumpack", 1500)]
	[InlineData("largepack", 2500)]
	public void BoughtCoinsAreAddedAndARefundTakesThemBackNotBelowZero(string pack, int coins)
	{
		PlayerPrefs.SetInt("allGold", 100);
		Menu();
		// A successful purchase adds the pack's coins, shows the success text and posts a stat
		// naming the product.
		IABAndroidManager.RaisePurchaseSucceeded(pack);
		Frames(1);
		Assert.Equal(100 + coins, PlayerPrefs.GetInt("allGold"));
		Assert.NotNull(Control("Purchase completed\nSUCCESSFULLY"));
		Assert.Contains(Reports, r => r.StartsWith("web: POST http://stats.example/app/stat.php") && r.Contains("prd=" + pack));
		IABAndroidManager.RaisePurchaseRefunded(pack);
		Assert.Equal(100, PlayerPrefs.GetInt("allGold"));
		// A second refund would take 100 − coins below zero, so the gold is set to 0.
		IABAndroidManager.RaisePurchaseRefunded(pack);
		Assert.Equal(0, PlayerPrefs.GetInt("allGold"));
		Frames(1);
		Assert.NotNull(Control("returned to the seller"));
	}

	// Bought fresh (restore not yet tried: "restored") or after the restore step ("SUCCESSFULLY"); OK reloads the menu.
	[Theory]
	[InlineData(0, "successfully restored")]
	[InlineData(1, "Purchase completed")]
	public void OpenAllOpensEveryLevelAndItsRefundLocksThemAgain(int triedRestore, string message)
	{
		PlayerPrefs.SetInt("TryToRestore", triedRestore);
		PlayerPrefs.SetInt("levelComplit", 3);
		foreach (var c in new[] { "red", "green", "blue" }) { PlayerPrefs.SetInt(c + "_1", 1); PlayerPrefs.SetInt(c + "_11", 1); }
		Menu();
		IABAndroidManager.RaisePurchaseSucceeded("openall");
		// Open all raises progress to 100 and marks levels 0 to 30 as paid.
		Assert.Equal(100, PlayerPrefs.GetInt("levelComplit"));
		Assert.All(Enumerable.Range(0, 31), i => Assert.Equal(1, PlayerPrefs.GetInt("PaydLevel_" + i)));
		Frames(1);
		Assert.NotNull(Control(message));
		TapOn("button_ok_png");
		Until(() => Reports.Count(r => r == "scene 0 loaded") == 2, 1, "menu reloaded");

		// The refund resets progress and payments to 0 and deletes the _1 gem keys, while red_11
		// is kept.
		IABAndroidManager.RaisePurchaseRefunded("openall");
		Assert.Equal(0, PlayerPrefs.GetInt("levelComplit"));
		Assert.All(Enumerable.Range(0, 31), i => Assert.Equal(0, PlayerPrefs.GetInt("PaydLevel_" + i)));
		Assert.False(PlayerPrefs.HasKey("red_1") || PlayerPrefs.HasKey("green_1") || PlayerPrefs.HasKey("blue_1"));
		Assert.Equal(1, PlayerPrefs.GetInt("red_11"));
	}

	[Fact]
	public void BackKeyAsksToExitTheGameOrToGoBackToTheMenu()
	{
		Menu();
		// Escape opens the exit dialog, and No closes it again.
		Input.HostKey(KeyCode.Escape);
		Frames(1);
		Assert.NotNull(Control("Exit game?"));
		TapOn("button_no_png_eng");
		Until(() => PlayerPrefs.GetInt("ShowShop") == 0, 1, "dialog closed");
		Frames(1);
		Assert.Null(Control("Exit game?"));
		// Home opens the same dialog, and Yes quits.
		Input.HostKey(KeyCode.Home);
		Frames(1);
		TapOn("button_yes_png_eng");
		Until(() => Host.quit, 1, "quit");
		Assert.Contains("quit", Reports);

		// Clears the quit flag so the level part of the test starts fresh.
		Host.quit = false;
		Load(2);
		// In a level, Escape asks about returning to the menu; Yes loads scene 0 at once.
		Input.HostKey(KeyCode.Escape);
		Frames(1);
		Assert.NotNull(Control("Back to the main menu?"));
		TapOn("button_yes_png_eng");
		Assert.Equal(0, Application.loadedLevel);
		Frames(1);
		Assert.Contains("scene 0 loaded", Reports);
	}

	[Fact]
	public void AllEpisodeGemsTurnTheWheelsOnceAndOpenTheBonusLevel()
	{
		foreach (var c in new[] { "red", "green", "blue" })
			for (int i = 1; i <= 6; i++) PlayerPrefs.SetInt(c + "_" + i, 1);
		Menu(10);
		var sys = Obj("LastTurnWheelSys1");
		var wheels = sys.GetComponent<game_menu_lastTurnWheelSys>();
		var icon = sys.transform.Find("centrIcon").renderer;
		// All 18 gems mark episode one complete, raise progress to 10 and play the wheel sound.
		// Episode-one gems show, while episode-two gems stay hidden.
		Assert.True(wheels.isComplite);
		Assert.Equal(10, PlayerPrefs.GetInt("levelComplit"));
		Assert.Contains("sound stormwispgo01 on LastTurnWheelSys1", Reports);
		Assert.True(Obj("gem_blue_6").renderer.enabled);
		Assert.False(Obj("gem_blue_16").renderer.enabled);
		// The wheels store ep1CenterBonus once turned, then the centre icon fades in and wheel 3
		// rests at 30 degrees.
		Until(() => PlayerPrefs.GetInt("ep1CenterBonus") == 1, 3, "wheels turned");
		Until(() => icon.material.color.a >= 1, 1, "centre icon");
		Assert.InRange(sys.transform.Find("wheel3").eulerAngles.x, 29.9f, 30.1f);

		var bonus = Script<game_menu_bonusLvlSet>("button_10");
		// The bonus button becomes active and epEnd is stored. A six-frame hold on it loads level
		// 10.
		Until(() => bonus.lvlActive, 5, "bonus level open");
		Assert.Equal(1, PlayerPrefs.GetInt("epEnd"));
		Hold(0, 400, 240);
		Frames(6);
		Release(0);
		Until(() => Application.loadedLevel == 10, 1, "bonus level");

		// Once: back in the menu the wheels stand turned and stay silent.
		int sounds = Reports.Count(r => r.StartsWith("sound stormwispgo01"));
		// On a second visit, no new wheel sound plays and the centre icon is already fully shown,
		// having played its sound only once.
		Menu(10);
		Frames(30);
		Assert.Equal(sounds, Reports.Count(r => r.StartsWith("sound stormwispgo01")));
		Assert.Equal(1, Reports.Count(r => r.StartsWith("sound almazePicap on centrIcon")));
		Assert.Equal(1, Obj("LastTurnWheelSys1").transform.Find("centrIcon").renderer.material.color.a);
	}

	// An episode's gems raise progress to its bonus level; progress already past it stays.
	[Theory]
	[InlineData(5, 10)]
	[InlineData(15, 15)]
	public void CompleteEpisodeRaisesProgressToItsBonusButNeverLowersIt(int complit, int expected)
	{
		foreach (var c in new[] { "red", "green", "blue" })
			for (int i = 1; i <= 6; i++) PlayerPrefs.SetInt(c + "_" + i, 1);
		PlayerPrefs.SetInt("levelComplit", complit);
		Menu(10);
		Assert.Equal(expected, PlayerPrefs.GetInt("levelComplit"));
		// Level 15 stays locked when progress is 10, since 15 lies past 10 + 1, and opens when
		// progress is 15.
		Assert.Equal(expected < 14, Obj("button_15").transform.Find("zamok").renderer.enabled);
		Until(() => Script<game_menu_bonusLvlSet>("button_10").lvlActive, 6, "bonus level open");
	}

	[Fact]
	public void AnEpisodeIsCompleteOnlyWithAllEighteenGems()
	{
		Menu();
		var b = First<game_menu_almaseBase>();
		foreach (int ep in new[] { 1, 2 })
		{
			Func<bool> check = ep == 1 ? (Func<bool>)b.CheckAlmazeEp1 : b.CheckAlmazeEp2;
			// Episode 1 uses gem numbers 1 to 6 and episode 2 uses 11 to 16, from (ep − 1) × 10 +
			// 1.
			var keys = (from c in new[] { "red", "green", "blue" } from i in Enumerable.Range((ep - 1) * 10 + 1, 6) select c + "_" + i).ToList();
			Assert.False(check());
			keys.ForEach(k => PlayerPrefs.SetInt(k, 1));
			Assert.True(check());
			// Removing any one of the eighteen keys makes the check fail.
			foreach (var k in keys)
			{
				PlayerPrefs.SetInt(k, 0);
				Assert.False(check(), k + " missing");
				PlayerPrefs.SetInt(k, 1);
			}
		}
	}

	[Fact]
	public void SystemLanguageStatsAndTheServersBanner()
	{
		string sys = GameLang.SysLang;
		try
		{
			// Each system language maps to the stored game language; SysLang is put back in
			// finally.
			foreach (var (lang, code) in new[] { ("Ukrainian", "rus"), ("Belarusian", "rus"), ("German", "eng"), ("Russian", "rus") })
			{
				GameLang.SysLang = lang;
				Menu();
				Assert.Equal(code, PlayerPrefs.GetString("GameLang"));
			}
			// The last language set is Russian, so the exit dialog shows its Russian text.
			Input.HostKey(KeyCode.Escape);
			Frames(1);
			Assert.NotNull(Control("Выйти из игры?"));

			PlayerPrefs.SetInt("levelComplit", 19);
			using (var server = new Server("http://link.example/more"))
			{
				// Reports is cleared so only this load's stat post is checked. The post goes to
				// the loopback server and carries level 19 and the language.
				Reports.Clear();
				Menu();
				Assert.Contains(Reports, r => r.StartsWith("web: POST http://lvs.studio.example/app/stat.php (to http://127.0.0.1:") && r.Contains("&l=19&e=1&y=Russian&"));
				const string banner = "http://lvs.studio.example/banner.php?act=dnl&app=1";
				// The banner is drawn as a control named by its image address, at (200, 400), 400
				// by 80; tapping it opens the link the server was given.
				UntilReal(() => Control(banner) != null, "banner");
				var r0 = Control(banner).Rect;
				Assert.Equal(new[] { 200f, 400f, 400f, 80f }, new[] { r0.x, r0.y, r0.width, r0.height });
				TapOn(banner);
				Assert.Contains("open url http://link.example/more", Reports);
			}
		}
		finally { GameLang.SysLang = sys; }
	}

	[Fact]
	public void RateItYesLeadsToTheRatingLink()
	{
		Menu(rate: true);
		Assert.NotNull(Control("Like this game?"));
		// Yes and then the rating choice open the store listing, store RateIt and close the
		// dialog.
		TapOn("YES");
		TapOn("5 stars");
		Assert.Contains("open url market://details?id=com.examplestudio.nia", Reports);
		Assert.Equal(1, PlayerPrefs.GetInt("RateIt"));
		Assert.Null(Control("Please rate game"));
	}

	// "No" leads to the feedback form: empty text is not sent; sent text reports "sent" with the server, "error" without.
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void RateItFeedbackFormPostsItsText(bool server)
	{
		string hosts = Environment.GetEnvironmentVariable("GAME_HOSTS");
		var stand = server ? new Server("") : null;
		// An empty GAME_HOSTS leaves no server for the game to reach, so the post fails.
		if (!server) Environment.SetEnvironmentVariable("GAME_HOSTS", "");
		try
		{
			Menu(rate: true);
			TapOn("No");
			Assert.NotNull(Control("Write what you do not like"));
			// Submitting with empty text keeps the form open and sends nothing.
			TapOn("Submit");
			Assert.NotNull(Control("Write what you do not like"));
			Input.HostType("too dark");
			Frames(1);
			TapOn("Submit");
			Assert.Contains(Reports, r => r.StartsWith("web: POST http://lvs.studio.example/app/abuse.php") && r.EndsWith("&txt=too dark"));
			// Exactly one feedback post is reported.
			Assert.Equal(1, Reports.Count(r => r.Contains("abuse.php")));
			if (server)
			{
				// After the server logs the request, a short real sleep and two frames let the
				// reply reach the form.
				UntilReal(() => stand.Saw("/app/abuse.php"), "feedback received");
				Thread.Sleep(300);
				Frames(2);
				Assert.NotNull(Control("Message sent."));
			}
			else UntilReal(() => Control("Can not connect to the server.") != null, "error shown");
			TapOn("Ok");
			Assert.Equal(1, PlayerPrefs.GetInt("RateIt"));
		}
		finally
		{
			// The server and GAME_HOSTS are cleaned up in finally even when an assertion fails.
			stand?.Dispose();
			Environment.SetEnvironmentVariable("GAME_HOSTS", hosts);
		}
	}

	// The studio's server stand-in on a free loopback port, with GAME_HOSTS pointing the game's server name at it.
	sealed class Server : IDisposable
	{
		readonly Process process;
		/// <summary>
		/// The value at construction, which Dispose puts back.
		/// </summary>
		readonly string hosts = Environment.GetEnvironmentVariable("GAME_HOSTS");
		/// <summary>
		/// Standard output lines from the server. Output events arrive on another thread, so reads
		/// and writes both lock the list.
		/// </summary>
		readonly List<string> lines = new List<string>();

		public Server(string bannerLink)
		{
			// Binding port 0 lets the OS pick a free loopback port, which is released for the
			// server to take.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			// Walks up from the test binary's directory until the server script is found.
			var dir = new DirectoryInfo(AppContext.BaseDirectory);
			while (!File.Exists(Path.Combine(dir.FullName, "stubs/server/server.py"))) dir = dir.Parent;
			var info = new ProcessStartInfo("python3") { RedirectStandardOutput = true, UseShellExecute = false };
			foreach (var a in new[] { Path.Combine(dir.FullName, "stubs/server/server.py"), "--port", port.ToString(), "--banner-link", bannerLink }) info.ArgumentList.Add(a);
			process = Process.Start(info);
			process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
			process.BeginOutputReadLine();
			// Points the game's server name at the chosen loopback port.
			Environment.SetEnvironmentVariable("GAME_HOSTS", "lvs.studio.example=127.0.0.1:" + port);
			var clock = Stopwatch.StartNew();
			// Tries to connect every 50 ms until the server accepts. After 10 seconds it disposes
			// the process and rethrows the socket error.
			for (bool up = false; !up; Thread.Sleep(50))
			{
				try { using (var c = new TcpClient()) c.Connect(IPAddress.Loopback, port); up = true; }
				catch (SocketException) { if (clock.Elapsed.TotalSeconds > 10) { Dispose(); throw; } }
			}
		}

		public bool Saw(string path) { lock (lines) return lines.Any(l => l.Contains(path)); }

		public void Dispose()
		{
			// Restores the environment first, then kills the process. The
			// InvalidOperationException is caught because Kill throws it when the process has
			// already exited.
			Environment.SetEnvironmentVariable("GAME_HOSTS", hosts);
			try { process.Kill(); process.WaitForExit(5000); } catch (InvalidOperationException) { }
			process.Dispose();
		}
	}
}
