/*
 * Drives the level scenes through the GameTest host. Each test loads a level, then moves the
 * player by setting her position or by holding the on-screen pads. It steps frames or game seconds
 * and checks scene objects, the game's static flags, PlayerPrefs and the host's Reports log of
 * sounds, scene loads and opened links. The static helpers at the top wrap the common lookups and
 * gestures, so the tests share no instance state beyond what GameTest and the game's static fields
 * keep. Tests that load a scene a second time look their objects up again afterwards.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using X = LevelScene.X;

// The intro comic, the level opening, play and its puzzles, finishing, the pause menu, scene decorations and debug helpers,
// played through the example's level scene, and the rules they rest on.
public class LevelTests : GameTest
{
	/// <summary>
	/// Screen points of the left and right move pads and of the jump pad, in the coordinates Hold
	/// and Tap take. Next to buttons, chests, keypads and the lift, the jump pad acts as the action
	/// button, which is why its texture is checked before presses.
	/// </summary>
	static readonly Vector2 PadL = new Vector2(70, 410), PadR = new Vector2(190, 410), JumpPad = new Vector2(730, 410);

	/// <summary>
	/// Each property looks its object up again on every read, so it keeps working after Load has
	/// replaced the scene.
	/// </summary>
	static GameObject Her { get { return Obj("Player"); } }
	static SidescrollControl Ctl { get { return Script<SidescrollControl>("Player"); } }
	static Animation Anim { get { return Obj("mesh_girl").animation; } }
	/// <summary>
	/// The pause menu script holds the panel position gMenuPossY and the running level time
	/// thisLevelTime that several tests read and set.
	/// </summary>
	static game_gui_pauseMenu Pause { get { return Script<game_gui_pauseMenu>("Main Camera"); } }
	/// <summary>
	/// The follow camera's distance, which the opening zooms from 15 down to 4 and the zoom button
	/// pulls back out.
	/// </summary>
	static float Distance { get { return Script<SmoothFollow>("Main Camera").distance; } }

	/// <summary>
	/// Nothing is skipped: the comic-free opening zoom and walk-in run in game time until gameStart
	/// turns true, and the test fails after 8 seconds.
	/// </summary>
	static void StartPlay(int level) { Load(level); Until(() => game_level_start_camera.gameStart, 8, "gameStart"); }
	/// <summary>
	/// Sets her straight onto the ground line (y 1, z 0) and steps one frame, so the triggers at
	/// the new spot have already run before the next assertion.
	/// </summary>
	static void Put(float x, float y = 1) { Her.transform.position = new Vector3(x, y, 0); Host.Step(); }
	static void Hold(Vector2 pad, int finger = 0) { Hold(finger, pad.x, pad.y); }
	/// <summary>
	/// Holds the pad with finger 0 and then lifts it. The default 0.1 seconds counts as a single
	/// press.
	/// </summary>
	static void Press(Vector2 pad, float seconds = 0.1f) { Hold(pad); Wait(seconds); Release(0); }
	/// <summary>
	/// Matches the exact report text, so the clip name and the name of the object that played it
	/// must both agree.
	/// </summary>
	bool Played(string clip, string on) { return Reports.Contains("sound " + clip + " on " + on); }
	/// <summary>
	/// Yields the name of the GUI texture's current image, or null when it has none.
	/// </summary>
	static string Tex(string name) { var t = Obj(name).guiTexture.texture; return t ? t.name : null; }
	/// <summary>
	/// The default tolerance of 0.05 absorbs small per-frame drift in positions and angles.
	/// </summary>
	static bool Near(float a, float b, float d = 0.05f) { return Math.Abs(a - b) <= d; }

	// Ends the level at its exit (the door made open when no gem opens it) and waits for the results panel.
	static void EndLevel()
	{
		// Forcing openDoorOn lets the exit finish the level without picking the gem. The results
		// panel counts as shown once gMenuPossY reaches -20, the lowered panel position also seen
		// in the pause tests.
		game_level_door.openDoorOn = true;
		Put(X.Exit);
		Until(() => Pause.gMenuPossY >= -20, 2, "results panel");
	}

	[Fact]
	public void IntroComicAdvancesInOrderThenOpeningStarts()
	{
		// Level 1 starts with the comic, so the opening waits for it.
		Load(1);
		GUITexture p1 = Obj("storry1").guiTexture, p2 = Obj("storry2").guiTexture, p3 = Obj("storry3").guiTexture;
		// The second tap lands while panel 1 is still sliding away, and it must not push panel 2
		// off as well.
		Tap(400, 240);
		Tap(400, 240);
		Wait(1.4f);
		Assert.True(p1.pixelInset.x <= -800 && p2.pixelInset.x == 0, "panel 2 waits for panel 1");
		Assert.False(game_level_start_camera.endComics);
		// The camera distance stays at its opening 15 for as long as the comic is up.
		Assert.Equal(15, Distance);
		Tap(400, 240);
		Wait(1.4f);
		Assert.True(p2.pixelInset.x <= -1000 && p3.pixelInset.x == 0);
		// On the last panel, the Jump button ends the comic within two frames.
		Input.HostButton("Jump");
		Frames(2);
		Assert.True(game_level_start_camera.endComics);
		Wait(1);
		// One second after the comic ends, the last panel is midway through its fade and the zoom
		// has begun.
		Assert.InRange(p3.color.a, 0.3f, 0.45f);
		Assert.True(Distance < 15, "the zoom starts");
	}

	[Fact]
	public void LevelOpeningZoomsWalksOpensAndClosesDoor()
	{
		// With music volume stored as 0, the music still starts and is reported, but it plays at
		// volume 0.
		PlayerPrefs.SetInt("musicVolume", 0);
		Load(2);
		var loading = Obj("LoadingScreen").guiTexture;
		var music = Obj("music").audio;
		// Right after load she stands at the spawn point, the camera sits near 15 and the loading
		// screen is at half alpha.
		Assert.True(Distance > 14.9f && Her.transform.position.x == X.Spawn && loading.color.a == 0.5f);
		Assert.True(Played("Egypt game", "music"));
		Assert.Equal(0, music.volume);
		// After 2.5 seconds the loading screen is fading, the door is open and she is walking in,
		// while the zoom is still between 4 and 15 and play has not begun.
		Wait(2.5f);
		Assert.True(loading.color.a < 0.5f && game_level_door.openDoorOn && Anim.IsPlaying("walk"));
		Assert.True(Her.transform.position.x > X.Spawn && Distance < 15 && Distance > 4);
		Assert.False(game_level_start_camera.gameStart);
		// Play begins once the zoom reaches 4 and she is past the doorway; openDoorOn is cleared
		// at that point.
		Until(() => game_level_start_camera.gameStart, 4, "gameStart");
		Assert.True(Distance <= 4 && Her.transform.position.x > -0.75f && !game_level_door.openDoorOn);
		// The door object's z above 1.3 means it still stands open; within two more seconds it is
		// back under 0.6.
		Assert.True(Obj("Object001").transform.position.z > 1.3f, "the door stood open");
		// The move pads show only once play starts, and the loading screen is switched off by
		// then.
		Assert.True(Obj("MovePadR").guiTexture.enabled && !loading.enabled);
		Wait(2);
		Assert.True(Obj("Object001").transform.position.z < 0.6f, "the door closed");
	}

	[Fact]
	public void RunJumpTurnFollow()
	{
		StartPlay(2);
		var her = Her.transform;
		var mesh = Obj("mesh_girl").transform;
		float x0 = her.position.x;
		// Holding right for one second covers 3.5 to 4.1 units.
		Hold(PadR);
		Wait(1);
		Assert.InRange(her.position.x - x0, 3.5f, 4.1f);
		// Running plays the run clip, the footstep sound on the player and the dust emitter.
		Assert.True(Anim.IsPlaying("run") && Played("Pr_014A", "Player") && Obj("smouke").particleEmitter.emit);
		// The fall object and the camera both track her x as she runs.
		Assert.True(Math.Abs(Obj("girl_prefab_fallObject").transform.position.x - her.position.x) < 1);
		Assert.True(Near(Obj("Main Camera").transform.position.x, her.position.x));
		Release(0);
		// Releasing the pad switches to idle in the same step, with no extra frame.
		Assert.True(Anim.IsPlaying("idle"));
		// Moving lastMoveTime 26 seconds into the past makes her look idle that long, so the next
		// frame switches to the "view" clip.
		Ctl.lastMoveTime -= 26;
		Frames(1);
		Assert.True(Anim.IsPlaying("view"));
		Hold(PadL);
		Wait(0.5f);
		Release(0);
		// Running left turns the mesh to face 270 degrees and takes her back toward where she
		// started.
		Assert.True(Near(mesh.localEulerAngles.y, 270) && her.position.x < x0 + 3.5f);
		Ctl.lastMoveTime -= 26;
		// The same wind-back after the left run gives the "dance" clip this time.
		Frames(1);
		Assert.True(Anim.IsPlaying("dance"));
		var shadow = Obj("shadow_mesh_girl").renderer;
		Assert.True(shadow.enabled);
		// A held jump pad lifts her above 1.05 within three frames, hides her shadow and plays the
		// jump clip and sound.
		Hold(JumpPad);
		Frames(3);
		Assert.True(her.position.y > 1.05f && !shadow.enabled && Anim.IsPlaying("jamp") && Played("clim_up2", "girlJamp"));
		Release(0);
		// She is back on the ground line within a second, and the shadow is shown again.
		Wait(1);
		Assert.True(Near(her.position.y, 1) && shadow.enabled);

		// The bend: its corner turns her and the sun, the corner past it turns them back.
		var sun = Obj("sun").transform;
		// She starts one unit before the corner and runs right through the whole bend.
		Put(X.Corner - 1);
		Hold(PadR);
		// At the corner her yaw reaches 340 and the sun turns to 25, both before she passes
		// CornerBack.
		Until(() => Near(her.eulerAngles.y, 340, 0.01f), 1, "turned at the corner");
		Assert.True(her.position.x < X.CornerBack && Near(sun.localEulerAngles.y, 25, 0.01f));
		// Past CornerBack her rotation is back to identity and the sun is back at 45.
		Until(() => her.position.x > X.CornerBack + 1, 1, "past the bend");
		Release(0);
		Assert.True(Quaternion.Angle(her.rotation, Quaternion.identity) < 0.01f && Near(sun.localEulerAngles.y, 45, 0.01f));
	}

	[Fact]
	public void RunStopsShortOfWallAndJumpIsOncePerPress()
	{
		StartPlay(2);
		var her = Her.transform;
		// 100.5 lies just before a wall, so half a second of running reaches it.
		Put(100.5f);
		Hold(PadR);
		Wait(0.5f);
		float x = her.position.x;
		// Five more frames with the pad still held must not move her at all.
		Frames(5);
		Release(0);
		Assert.Equal(x, her.position.x);
		Assert.InRange(x, 100.99f, 101.085f);   // her ray stops her 0.5 from the wall, short of where the controller would (101.1)

		Put(3);
		int jumps = 0;
		bool up = false;
		// Counts rising edges of her height over 60 frames with the pad held down. A held pad must
		// give exactly one jump and one jump sound.
		Hold(JumpPad);
		for (int i = 0; i < 60; i++) { Host.Step(); if (her.position.y > 1.05f && !up) jumps++; up = her.position.y > 1.05f; }
		Release(0);
		Assert.Equal(1, jumps);
		Assert.Equal(1, Reports.Count(r => r == "sound clim_up2 on girlJamp"));
		// Lifting the finger and pressing again starts a new jump.
		Hold(JumpPad);
		Frames(3);
		Release(0);
		Assert.True(her.position.y > 1.05f, "a new press jumps again");
	}

	[Fact]
	public void ZoomButtonPullsCameraBack()
	{
		StartPlay(2);
		var pad = Obj("MovePadR").guiTexture;
		// On the default screen, (740, 90) is the zoom button. Holding it pulls the camera out
		// past 9.5 and hides the move pads.
		Hold(0, 740, 90);
		Wait(1);
		Assert.True(Distance > 9.5f && game_gui_camera_move_beck.camBec && !pad.enabled);
		Assert.True(Obj("Main Camera").transform.position.z < -9);
		// Releasing it lets the camera return to 4 within 0.8 seconds and brings the pads back.
		Release(0);
		Wait(0.8f);
		Assert.True(Distance <= 4.01f && !game_gui_camera_move_beck.camBec && pad.enabled);

		// On a 1024x600 screen the opening stops at 4, and a short tap lets the camera back there with the pads.
		Screen.width = 1024;
		Screen.height = 600;
		StartPlay(2);
		var zoom = Obj("b_zoom").guiTexture.pixelInset;
		Tap(zoom.x + 40, Screen.height - zoom.y - 40);
		Wait(0.5f);
		Assert.True(Distance <= 4.01f && !game_gui_camera_move_beck.camBec && Obj("MovePadR").guiTexture.enabled);
	}

	[Fact]
	public void GemPickedOpensDoorOnSecondCameraAndIsSaved()
	{
		StartPlay(2);
		// The PlayerPrefs keys for level 2's gems; the first one belongs to the gem picked here.
		string[] keys = LevelScene.GemKeys(2);
		var gem = Obj("almaze1");
		// From 4.5, running right takes her into almaze1.
		Put(4.5f);
		Hold(PadR);
		Until(() => game_level_varible.levelAlmaze1, 1, "gem");
		Release(0);
		Assert.True(Played("almazePicap", "soundSystem"));
		Frames(5);
		// For a few frames after the pick, the gem shrinks and spins, and then it is destroyed,
		// leaving its effect object behind.
		Assert.True(gem.transform.localScale.x < 1 && Quaternion.Angle(gem.transform.rotation, Quaternion.identity) > 1);
		Until(() => !gem, 1.5f, "gem gone");
		Assert.NotNull(Obj("almazDestroyFx"));
		// The pick switches to the second camera, placed at Cameracube1 over the door, and opens
		// the door.
		Assert.True(game_level_start_camera.Camera2.active && game_level_door.openDoorOn);
		Assert.Equal(Obj("Cameracube1").transform.position, game_level_start_camera.camera2Transform.position);
		// The continue prompt is drawn only after about two seconds; a tap before then leaves the
		// second camera on.
		Assert.Null(Drawn("Tap to continue"));
		Tap(400, 240);
		Assert.True(game_level_start_camera.Camera2.active, "an early tap is ignored");
		Wait(2);
		Assert.NotNull(Drawn("Tap to continue"));
		Assert.True(Obj("Object001").transform.position.z > 1.3f);
		Tap(400, 240);
		Assert.False(game_level_start_camera.Camera2.active);
		// The gem is saved only when she reaches the exit, not when it is picked.
		Assert.Equal(0, PlayerPrefs.GetInt(keys[0]));
		Put(X.Exit);
		Frames(1);
		// Reaching the exit stores the first gem key and leaves the second at 0.
		Assert.True(PlayerPrefs.GetInt(keys[0]) == 1 && PlayerPrefs.GetInt(keys[1]) == 0);
	}

	[Fact]
	public void PushButtonMovesWallAndEnablesItsJump()
	{
		StartPlay(2);
		var wall = Obj("moveWall").transform;
		var button = Obj("button").transform;
		var jump = Script<game_level_jamp_system>("jampSys_button");
		// Away from any button the right pad shows the jump image; on the button it shows the
		// action image.
		Assert.Equal("button_jump_png", Tex("RightTouchPad"));
		Assert.False(jump.enableJS);
		Put(X.Button);
		Assert.Equal("button_action_png", Tex("RightTouchPad"));
		// On the button, a press pushes instead of jumping: she stays at y 1 and the button sound
		// plays once.
		Press(JumpPad);
		Assert.True(Ctl.pushButtonOn && Anim.IsPlaying("push") && Played("buttonPress", "soundSystem"));
		Assert.True(Near(Her.transform.position.y, 1), "no jump");
		Assert.Equal(1, Reports.Count(r => r == "sound buttonPress on soundSystem"));
		// The push cuts to the second camera at Cameracube.
		Until(() => game_level_start_camera.Camera2.active, 1.5f, "second camera");
		Assert.Equal(Obj("Cameracube").transform.position, game_level_start_camera.camera2Transform.position);
		// The button's own audio source reports playing, and the jump zone tied to this button is
		// enabled.
		Assert.True(Played("(none)", "button_push") && jump.enableJS);
		Wait(1);
		// A second later the wall has slid back, the button has sunk in, and its texture has
		// switched to the disabled one.
		Assert.True(wall.position.z > 0.5f && button.position.z > 0.92f);
		Assert.Equal("button_1_DISABLE", button.renderer.material.mainTexture.name);
	}

	[Fact]
	public void KeypadCodeOpensItsDoors()
	{
		StartPlay(2);
		var code = Script<game_level_code_system>("code_system");
		var text = Obj("code_text");
		float[] keyX = { X.Code1, X.Code2, X.Code3, X.Code4 };
		// Each key press appends its digit to the 3D display text, so after four presses it reads
		// 1234.
		for (int i = 0; i < 4; i++)
		{
			Put(keyX[i]);
			Press(JumpPad);
			Assert.Equal("1234".Substring(0, i + 1), text.GetComponent<TextMesh>().text);
		}
		// After the fourth digit, notAPress blocks further presses. A press on key 1 within that
		// window is not registered and the code stays 1234.
		Assert.True(code.notAPress);
		Wait(0.7f);
		Put(X.Code1);
		Assert.False(Script<game_level_code_button_trriger>("code_button_1").bPresOn);
		Press(JumpPad);
		Assert.Equal("1234", code.codeNow);
		// A right code turns the display green within 1.2 seconds and plays the opening sound.
		Until(() => text.renderer.material.color.g == 1 && text.renderer.material.color.r == 0, 1.2f, "green");
		Assert.True(Played("wdchestornateopen", "soundSystem"));
		Wait(1);
		// Both doors opened by this code have slid back, seen from the second camera.
		Assert.True(Obj("code_door_1_wall").transform.position.z > 0.1f && Obj("code_door_2_wall").transform.position.z > 0.1f);
		Assert.True(game_level_start_camera.Camera2.active);
		Wait(1.7f);
		// About 1.7 seconds later the code clears and the keys accept presses again.
		Assert.True(code.codeNow == "" && !code.notAPress);
	}

	[Fact]
	public void CodeCheckMatchesEachDoorAndRejectsOthers()
	{
		StartPlay(2);
		var code = Script<game_level_code_system>("code_system");
		var doors = new[] { Script<game_level_codeWall>("code_door_1"), Script<game_level_codeWall>("code_door_2") };
		var colour = Obj("code_text").renderer;
		// Door 1 now takes 1234 and door 2 takes 4321. Setting codeNow with bPresNum 4 leaves the
		// system where four key presses would, without walking to the keys.
		code.cDoorCode = new[] { "1234", "4321" };
		code.codeNow = "1111";
		code.bPresNum = 4;
		Wait(1.1f);
		// A code that matches no door turns the display red and plays the locked sound.
		Assert.True(colour.material.color.r == 1 && colour.material.color.g == 0 && Played("bigwoodendoorsactivate", "soundSystem"));
		Wait(2.1f);
		// A rejected code moves neither door, and it clears within about two seconds.
		Assert.True(!doors[0].wMove && !doors[1].wMove && code.codeNow == "" && !code.notAPress);
		code.codeNow = "4321";
		code.bPresNum = 4;
		Wait(1.6f);
		// 4321 moves only door 2, so each door checks its own code.
		Assert.True(!doors[0].wMove && doors[1].wMove);
	}

	[Fact]
	public void ChestOpensWithKeyElseLockedAndCounterFlashes()
	{
		// Level 10 has a key pickup on the way to the chest.
		StartPlay(10);
		var counter = game_level_bonus_key.gText;
		var chest = Obj("chest").animation;
		Put(X.Chest);
		// With no key, the pad keeps the jump image. A press plays the locked sound, drops the
		// counter font's green to 0 and leaves the chest closed.
		Assert.Equal("0", counter.text);
		Assert.Equal("button_jump_png", Tex("RightTouchPad"));
		Hold(JumpPad);
		Frames(1);
		Assert.True(Played("bigwoodendoorsactivate", "soundSystem") && counter.font.material.color.g == 0 && !chest.isPlaying);
		Release(0);
		Wait(1);
		// The level's key, on her way before the chest.
		Put(X.Key);
		Frames(1);
		// Picking the key raises the counter to 1, removes the key object and stores level10Key.
		Assert.True(counter.text == "1" && !Obj("key") && PlayerPrefs.GetInt("level10Key") == 1 && Played("stormwispgo01", "soundSystem"));
		Put(X.Chest);
		Assert.Equal("button_action_png", Tex("RightTouchPad"));
		// With the key the chest opens. The key does not go into the stored allKey, and the chest
		// adds between 50 and 149 gold.
		Press(JumpPad);
		Assert.True(chest.isPlaying && PlayerPrefs.GetInt("allKey") == 0);
		Assert.InRange(PlayerPrefs.GetInt("allGold"), 50, 149);
		Wait(0.5f);
		Assert.True(Obj("almazDestroyFx") && Played("moneysell", "soundSystem"));
		EndLevel();
		// The results panel shows the key count as 1/1.
		Assert.NotNull(Drawn("1/1"));

		// Each level's key is found once: a second run has none, and its chest stays locked.
		StartPlay(10);
		// Because level10Key is stored, the spawner is present but spawns no key, so the counter
		// stays 0 and the chest stays shut.
		Assert.True(Obj("KeySpawnSystem") && !Obj("key"));
		Put(X.Key);
		Put(X.Chest);
		Press(JumpPad);
		Assert.True(game_level_bonus_key.gText.text == "0" && !Obj("chest").animation.isPlaying);
	}

	[Fact]
	public void ChestSpendsOneKeyOnceAndNeverOpensWithout()
	{
		// Level 2 has no key of its own, so the chest can only use keys stored in allKey.
		StartPlay(2);
		var chest = Script<game_level_chest_trigger>("chest_trigger");
		Put(X.Chest);
		// With no key at all, two presses open nothing and add no gold.
		Press(JumpPad);
		Wait(1.1f);
		Press(JumpPad);
		Assert.True(!chest.buttonObj.animation.isPlaying && PlayerPrefs.GetInt("allGold") == 0);
		Wait(1.1f);
		// With two stored keys, the first press opens the chest and adds at least 50 gold. A
		// second press leaves the gold alone and spends no second key, leaving 1.
		PlayerPrefs.SetInt("allKey", 2);
		Press(JumpPad);
		int gold = PlayerPrefs.GetInt("allGold");
		Wait(1.1f);
		Press(JumpPad);
		Assert.True(gold >= 50 && PlayerPrefs.GetInt("allGold") == gold && PlayerPrefs.GetInt("allKey") == 1);
	}

	[Fact]
	public void LiftCarriesHerAndConveyorsPushHer()
	{
		StartPlay(2);
		var her = Her.transform;
		var platform = Obj("lift_platform").transform;
		// Running right from 34 lands her on the lift. She is parented to the platform and stands
		// at 35.5.
		Put(34);
		Hold(PadR);
		Wait(1);
		Release(0);
		Assert.True(her.parent == platform && Near(her.position.x, 35.5f, 0.1f));
		Assert.Equal("button_action_png", Tex("RightTouchPad"));
		// Holding the action pad for 1.7 seconds raises the platform to 2.75, putting her at 4
		// (1.25 above it), and pushButtonOn is cleared after the release.
		Hold(JumpPad);
		Wait(1.7f);
		Release(0);
		Assert.True(Near(platform.position.y, 2.75f, 0.01f) && Near(her.position.y, 4, 0.05f) && !Ctl.pushButtonOn);
		// Running off at the top gives her back to the side-scroller parent at the same height.
		Hold(PadR);
		Wait(0.6f);
		Release(0);
		Assert.True(her.position.x > 37 && Near(her.position.y, 4, 0.05f) && her.parent.name == "2D Side Scroller");

		// The conveyors push in opposite directions: from 45.5 she is carried right to about 48.4,
		// and from 51.5 left to about 49.5, in 1.5 seconds each.
		Put(45.5f);
		Wait(1.5f);
		Assert.InRange(her.position.x, 48.3f, 48.6f);
		Put(51.5f);
		Wait(1.5f);
		Assert.InRange(her.position.x, 49.4f, 49.7f);
	}

	[Fact]
	public void TiltAndMillButtonsFlipTheirDoors()
	{
		StartPlay(2);
		var tilt = Obj("tilt_floor").transform;
		var mill = Obj("mill_door").transform;
		var zone = Script<game_level_jamp_system>("mill_jump_1");
		// The tilt floor starts tilted to +26 degrees about z. The mill door starts near 89.5
		// degrees about x, with its jump zone off.
		Assert.True(Quaternion.Angle(tilt.rotation, Quaternion.Euler(0, 0, 26)) < 0.5f);
		Assert.True(Quaternion.Angle(mill.rotation, Quaternion.Euler(89.5f, 0, 0)) < 1 && !zone.enableJS);
		// The tilt button flips the floor to -26 within 1.2 seconds.
		Put(X.TiltButton);
		Press(JumpPad);
		Assert.True(Played("portcullisdoorslide", "soundSystem"));
		Wait(1.2f);
		Assert.True(Quaternion.Angle(tilt.rotation, Quaternion.Euler(0, 0, -26)) < 0.5f);
		// Walking left from 58 onto the flipped floor sets moveToPlatoUp and lowers the mesh below
		// -1.1.
		Put(58);
		Assert.False(Ctl.moveToPlatoUp);
		Hold(PadL);
		Wait(0.3f);
		Release(0);
		Assert.True(Ctl.moveToPlatoUp && Obj("mesh_girl").transform.localPosition.y < -1.1f);

		// While the mill door is closed, its zone is off and a jump there is only a hop in place.
		Put(X.MillJump1);
		Press(JumpPad);
		Wait(1);
		Assert.True(Near(Her.transform.position.x, X.MillJump1), "closed: only a hop");
		// The mill button turns the door flat and enables the zone, so the same jump then carries
		// her beyond 69.3.
		Put(X.MillButton);
		Press(JumpPad);
		Wait(1);
		Assert.True(Quaternion.Angle(mill.rotation, Quaternion.identity) < 0.5f && zone.enableJS);
		Put(X.MillJump1);
		Press(JumpPad);
		Until(() => Her.transform.position.x > 69.3f, 2, "carried over");
	}

	[Fact]
	public void PressurePlateOpensItsWallForGood()
	{
		StartPlay(2);
		var plate = Obj("push_plate").transform;
		var wall = Obj("push_door_wall").transform;
		// Standing on the plate presses it down to -0.03 and plays the push_door source.
		Put(X.Plate);
		Frames(1);
		Assert.True(Near(plate.position.y, -0.03f, 0.001f) && Played("(none)", "push_door"));
		// Stepping off raises the plate again, yet the wall keeps sliding: it moves more than 0.5
		// further in the next second.
		Put(70);
		Frames(1);
		Assert.True(Near(plate.position.y, 0.02f, 0.001f));
		float z = wall.position.z;
		Wait(1);
		Assert.True(z > 0 && wall.position.z > z + 0.5f);
	}

	[Fact]
	public void JumpZonesCarryHerForwardAndUp()
	{
		StartPlay(2);
		var her = Her.transform;
		// The forward zone sets jampFOn for the flight and lands her at 84.5 exactly, grounded at
		// y 1.
		Put(X.JumpForward);
		Press(JumpPad);
		Assert.True(Ctl.jampFOn);
		Until(() => !Ctl.jampFOn, 2, "forward jump");
		Assert.True(Near(her.position.x, 84.5f, 0.01f));
		Wait(0.5f);
		Assert.True(Near(her.position.y, 1) && Ctl.character.isGrounded);

		// The up jump runs in stages. While she is still short of 88, her peak must pass 4; she
		// ends at 89, 3.5 once jampUOn clears.
		Put(X.JumpUp);
		Press(JumpPad);
		float top = 0;
		for (int i = 0; i < 60 && Ctl.jampUOn; i++) { Host.Step(); if (her.position.x < 88) top = Math.Max(top, her.position.y); }
		Assert.True(top > 4, "first stage rises to the first mark");
		Until(() => !Ctl.jampUOn, 3, "up jump");
		Wait(0.5f);
		Assert.True(Near(her.position.x, 89, 0.01f) && Near(her.position.y, 3.5f));
		// After the up jump, the pads move her again.
		Hold(PadR);
		Wait(0.3f);
		Release(0);
		Assert.True(her.position.x > 89.8f, "control returns");
	}

	[Fact]
	public void ExitEndsLevelSavesAndContinues()
	{
		// Gem 1 is already stored, level 3 is paid and the stored gold is 100, so the exit saves
		// the gold and Continue loads level 3 directly.
		string[] keys = LevelScene.GemKeys(2);
		PlayerPrefs.SetInt(keys[0], 1);
		PlayerPrefs.SetInt("PaydLevel_3", 1);
		PlayerPrefs.SetInt("allGold", 100);
		StartPlay(2);
		// Each of the two gold pickups plays moneydrop once.
		Put(X.Gold1);
		Put(X.Gold2);
		Assert.Equal(2, Reports.Count(r => r == "sound moneydrop on soundSystem"));
		game_level_varible.levelAlmaze2 = true;
		Assert.True(game_level_door.openDoorOn);
		Put(X.Exit);
		// Reaching the exit sets gameEnd and starts lowering the results panel in the same step.
		Assert.True(game_level_start_camera.gameEnd && game_gui_pauseMenu.moveDown);
		Until(() => Pause.gMenuPossY >= -20, 1, "results panel");
		int t = Pause.thisLevelTime;
		// Progress becomes 2, the gold goes 100 + 2 = 102 and the second gem key is stored. The
		// level time goes into both the total and the level's own time.
		Assert.True(PlayerPrefs.GetInt("levelComplit") == 2 && PlayerPrefs.GetInt("allGold") == 102 && PlayerPrefs.GetInt(keys[1]) == 1);
		Assert.True(PlayerPrefs.GetInt("allTime") == t && PlayerPrefs.GetInt("level2Time") == t);
		// The level timer is stopped after the end, so thisLevelTime is unchanged 1.5 seconds
		// later.
		Wait(1.5f);
		Assert.Equal(t, Pause.thisLevelTime);
		// The results show two counts, the gold total and the level time as hh:mm:ss.
		Assert.True(Drawn("2/3") != null && Drawn("0/0") != null && Drawn("102") != null && Drawn(string.Format("00:00:{0:00}", t)) != null);
		TapControl("button_continue_png");
		Frames(1);
		Assert.Contains("scene 3 loaded", Reports);
	}

	/// <summary>
	/// Row one: without the level's first gem stored, neither progress nor the 5 collected gold is
	/// kept. Row two: with it, 1 gold is added, and progress 5 is not lowered to 2. In both rows
	/// the total swaps the level's stored 120 for the new 90: 500 − 120 + 90 = 470. level2Time
	/// takes 90 even though it is smaller.
	/// </summary>
	[Theory]
	[InlineData(false, 5, 0, 0, 100)]
	[InlineData(true, 1, 5, 5, 101)]
	public void SaveProgresRules(bool gem, int gold, int complit, int expComplit, int expGold)
	{
		if (gem) PlayerPrefs.SetInt(LevelScene.GemKeys(2)[0], 1);
		PlayerPrefs.SetInt("levelComplit", complit);
		PlayerPrefs.SetInt("allGold", 100);
		PlayerPrefs.SetInt("allTime", 500);
		PlayerPrefs.SetInt("level2Time", 120);
		StartPlay(2);
		game_level_door.openDoorOn = true;
		game_level_varible.goldColl = gold;
		Pause.thisLevelTime = 90;
		Put(X.Exit);
		Assert.Equal(expComplit, PlayerPrefs.GetInt("levelComplit"));
		Assert.Equal(expGold, PlayerPrefs.GetInt("allGold"));
		Assert.Equal(470, PlayerPrefs.GetInt("allTime"));
		Assert.Equal(90, PlayerPrefs.GetInt("level2Time"));
	}

	/// <summary>
	/// Level 2 with level 3 unpaid stays in the scene and opens the shop. Level 9 goes to the menu
	/// at its first camera point. Level 4, with all episode-one gems and the next level paid, goes
	/// to the menu at point 1.
	/// </summary>
	[Theory]
	[InlineData(2, false, -1)]
	[InlineData(9, false, 0)]
	[InlineData(4, true, 0)]
	public void ContinueChoosesNextScene(int level, bool episodeDone, int scene)
	{
		if (episodeDone)
		{
			// The eighteen episode-one gem keys: red, green and blue, 1 to 6.
			foreach (var c in new[] { "red", "green", "blue" })
				for (int i = 1; i <= 6; i++) PlayerPrefs.SetInt(c + "_" + i, 1);
			PlayerPrefs.SetInt("PaydLevel_" + (level + 1), 1);
		}
		StartPlay(level);
		EndLevel();
		TapControl("button_continue_png");
		Frames(1);
		if (scene < 0)
		{
			// With the shop up, the level stays loaded, the next level's number and its cost from
			// LevelCost are stored, and Continue is no longer drawn.
			Assert.Equal(level, Application.loadedLevel);
			Assert.True(PlayerPrefs.GetInt("ShowShop") == 1 && PlayerPrefs.GetInt("NextLevelNumber") == level + 1);
			Assert.Equal(game_level_varible.LevelCost[level + 1], PlayerPrefs.GetInt("NextLevelCost"));
			Assert.Null(Drawn("button_continue_png"));
			return;
		}
		Assert.Contains("scene " + scene + " loaded", Reports);
		// The menu's saved and live camera point are both 1 after the completed episode and 0
		// otherwise.
		Assert.Equal(episodeDone ? 1 : 0, PlayerPrefs.GetInt("camPosId"));
		Assert.Equal(episodeDone ? 1 : 0, game_menu_touch.trgCamPosInt);
	}

	[Fact]
	public void PauseMenuControls()
	{
		StartPlay(2);
		int t0 = Pause.thisLevelTime;
		// Aligns to a tick of the level timer first, so 2.5 seconds later the timer reads exactly
		// two more.
		Until(() => Pause.thisLevelTime != t0, 1.1f, "a second");
		t0 = Pause.thisLevelTime;
		Wait(2.5f);
		Assert.Equal(t0 + 2, Pause.thisLevelTime);
		// Pause lowers the panel to -20 within 0.8 seconds and hides the move pads.
		TapControl("button_pause_png");
		Assert.True(game_gui_pauseMenu.moveDown);
		Wait(0.8f);
		Assert.True(Pause.gMenuPossY == -20 && !Obj("MovePadR").guiTexture.enabled);
		// Each toggle stores 0, mutes its target and switches to the off icon on the next frame.
		TapControl("volume_on");
		Frames(1);
		Assert.True(PlayerPrefs.GetInt("allVolume") == 0 && AudioListener.volume == 0 && Drawn("volume_off") != null);
		TapControl("music_on");
		Frames(1);
		Assert.True(PlayerPrefs.GetInt("musicVolume") == 0 && Obj("music").audio.volume == 0 && Drawn("music_off") != null);
		// The logo opens the games link after a short delay, within 0.9 seconds.
		TapControl("tn_logo_png");
		Wait(0.9f);
		Assert.Contains("open url " + GameLang.OurGamesLink, Reports);
		// Continue raises the panel past -431 and shows the pads again.
		TapControl("button_continue_png");
		Wait(0.8f);
		Assert.True(!game_gui_pauseMenu.moveDown && Pause.gMenuPossY <= -431 && Obj("MovePadR").guiTexture.enabled);
		// The Menu key toggles the panel down and up.
		Input.HostKey(KeyCode.Menu);
		Frames(1);
		Assert.True(game_gui_pauseMenu.moveDown);
		Input.HostKey(KeyCode.Menu);
		Frames(1);
		Assert.False(game_gui_pauseMenu.moveDown);
		Wait(0.8f);
		// A 20-frame drag from the screen top down over the handle brings the panel down.
		Drag(400, 20, 400, 460, 20);
		Assert.True(game_gui_pauseMenu.moveDown, "a drag down on the panel brings it");
		Wait(0.8f);
		int t = Pause.thisLevelTime;
		// Restart reloads scene 2 and stores the level time in both level2Time and allTime. The
		// new run's timer continues from that stored value.
		TapControl("button_restart_png");
		Frames(1);
		Assert.Equal(2, Reports.Count(r => r == "scene 2 loaded"));
		Assert.True(PlayerPrefs.GetInt("level2Time") == t && PlayerPrefs.GetInt("allTime") == t, "the total keeps the level's time");
		Assert.True(Pause.thisLevelTime >= t, "the time goes on from the stored one");
		Wait(3.2f);
		Input.HostKey(KeyCode.Menu);
		Wait(0.8f);
		t = Pause.thisLevelTime;
		// Exit stores the time at once, then loads the menu within about a second.
		TapControl("button_exit_png");
		Assert.True(PlayerPrefs.GetInt("level2Time") == t && PlayerPrefs.GetInt("allTime") == t);
		Wait(1.1f);
		Assert.Contains("scene 0 loaded", Reports);
	}

	[Fact]
	public void PauseTogglesKeepStoredOffAndTimeFormat()
	{
		// Stored off values are applied at load and stay stored as 0 rather than being reset to
		// on.
		PlayerPrefs.SetInt("allVolume", 0);
		PlayerPrefs.SetInt("musicVolume", 0);
		Screen.width = 640;
		Load(2);
		Frames(1);
		Assert.True(AudioListener.volume == 0 && Obj("music").audio.volume == 0);
		Assert.True(PlayerPrefs.GetInt("allVolume") == 0 && PlayerPrefs.GetInt("musicVolume") == 0);
		Until(() => !game_level_loading_screen.loadingOn, 4, "loading faded");
		Input.HostKey(KeyCode.Menu);
		Wait(0.8f);
		// At 640 wide the panel handle spans the full 640.
		Assert.Equal(640, GUI.Drawn.First(r => r.Tooltip == "canSlide").Rect.width, 2);
		TapControl("volume_off");
		TapControl("music_off");
		// Turning sound back on sets the listener to 1, and turning music on sets it to 0.4, not
		// 1.
		Assert.True(PlayerPrefs.GetInt("allVolume") == 1 && AudioListener.volume == 1);
		Assert.True(PlayerPrefs.GetInt("musicVolume") == 1 && Obj("music").audio.volume == 0.4f);
		int before = Pause.thisLevelTime;
		Until(() => Pause.thisLevelTime != before, 1.1f, "a second");
		// 3725 seconds is 1 h 2 min 5 s, shown as 01:02:05.
		Pause.thisLevelTime = 3725;
		Frames(1);
		Assert.NotNull(Drawn("01:02:05"));
	}

	[Fact]
	public void SceneDecorations()
	{
		// Scene 0 is the menu, where these decorations run.
		Load(0);
		var blik = Obj("blik_play").renderer.material;
		Assert.Equal(0, blik.color.a);
		// A tumbleweed spawns within 1.5 seconds, rolls left and turns away from the camera
		// rotation, while the play glint fades in.
		Until(() => Obj("perekati") != null, 1.5f, "tumbleweed");
		var weed = Obj("perekati").transform;
		float wx = weed.position.x;
		Until(() => blik.color.a > 0.5f, 1.5f, "glint");
		Wait(0.5f);
		Assert.True(weed.position.x < wx - 0.5f && Quaternion.Angle(weed.rotation, MenuScene.CamRotation) > 10);
		var face = Obj("face").transform;
		var toCam = (Camera.main.transform.position - face.position).normalized;
		// The face is turned toward the camera every frame.
		Assert.True(Vector3.Dot(face.forward, toCam) > 0.999f);
		var fire = Obj("fire").renderer.material;
		// The fire steps through a 24-frame strip at ten frames a second. At Time.time 3.75 the
		// frame is (int)37.5 % 24 = 13, so the offset is 13/24.
		Assert.True(Near(fire.mainTextureScale.x, 1 / 24f, 1e-4f) && Near(fire.mainTextureOffset.x, (int)(Time.time * 10) % 24 / 24f, 1e-4f));
		var glow = Obj("jewelGlow").renderer.material.color;
		Assert.True(glow.r == 1 && glow.g == 0 && Near(glow.a, 0.4f, 1e-4f));
		// The wing's x angle ping-pongs between 0 and 5 with time.
		Assert.True(Near(Obj("wing").transform.localEulerAngles.x, Mathf.PingPong(Time.time, 5), 0.01f));
		Assert.Equal("stoune_texture", Obj("stone").renderer.material.mainTexture.name);
		Assert.True(Obj("flag").renderer.materials[0].color.r == 1 && Obj("flag").renderer.materials[0].color.g == 0);
		var gem = Obj("gem_red_1").transform;
		var gemRot = gem.rotation;
		Frames(10);
		// The menu gem turns one degree per frame, so ten frames give 10 degrees.
		Assert.True(Near(Quaternion.Angle(gemRot, gem.rotation), 10, 0.1f));
		var logo = Obj("gcLogo").guiTexture.pixelInset;
		Assert.True(logo.x == 10 && logo.y == 10 && Near(logo.width, 80, 0.01f) && Near(logo.height, 72, 0.01f));

		// The Russian language and a 640 screen pick the localized sign, the recoloured props and
		// the scaled GUI insets checked below.
		PlayerPrefs.SetString("GameLang", "rus");
		Screen.width = 640;
		Load(10);
		Frames(50);
		Assert.Equal("jewels_pad_close_rus", Obj("sign").renderer.material.mainTexture.name);
		Assert.Equal("button_1_red", Obj("button").renderer.material.mainTexture.name);
		Assert.Equal("side_1_yellow", Obj("code_door_1_wall").renderer.materials[1].mainTexture.name);
		Assert.Equal("stoune_texture2", Obj("stone").renderer.material.mainTexture.name);
		Assert.True(Obj("text3d").renderer.material.color.g > 0.9f && Obj("text3d").renderer.material.color.b < 0.1f);
		var pad = Obj("MovePadL").guiTexture.pixelInset;
		Assert.True(pad.x == 16 && pad.y == 20 && Near(pad.width, 66.67f, 0.01f) && pad.height == 75);
		var key = Obj("keyIcon").guiTexture.pixelInset;
		Assert.True(key.x == 560 && key.y == 410 && key.width == 32 && key.height == 40);
		Assert.False(Obj("side_trigger").renderer.enabled);
		Assert.NotNull(Obj("antiLag"));
		// Konfeta is removed and addHend is moved under the left-hand bone.
		Assert.True(Obj("Konfeta") == null && Obj("addHend").transform.parent.name == "Bip001 L Hand");
		var sky = Obj("sky").transform;
		// The sky moves with her along x and keeps its z of 20.
		Assert.True(sky.position.x < -1 && sky.position.z == 20, "the sky follows her");
	}

	[Fact]
	public void DebugHelpers()
	{
		Load(2);
		Frames(1);
		// At the host's fixed frame time, the current, highest and lowest FPS all read 50.
		Assert.True(Drawn("FPS:50") != null && Drawn("MaxFPS: 50") != null && Drawn("MinFPS: 50") != null);
		Assert.Equal("Label", Drawn("01:00:00").Kind);
		var me = Script<testClass>("testClass").myPlayer;
		// testClass finds the player object and its controller.
		Assert.True(me._playerObject == Her && me._playerStatuse == Ctl);
		var pin = Obj("testClass2").transform;
		// testClass2 is moved back to (16, 4, 2) on the next frame after being displaced.
		pin.position = Vector3.zero;
		Frames(1);
		Assert.Equal(new Vector3(16, 4, 2), pin.position);
		var spin = Obj("test_rotate").transform;
		var r = spin.rotation;
		Frames(10);
		// test_rotate turns one degree per frame.
		Assert.True(Near(Quaternion.Angle(r, spin.rotation), 10, 0.1f));
		var lines = new System.Collections.Generic.List<string>();
		var log = Host.LogLine;
		// The host's log line is captured in a list for the check and put back in finally, so
		// later tests log normally.
		Host.LogLine = lines.Add;
		try
		{
			Script<help>("help").enabled = true;
			Frames(1);
		}
		finally { Host.LogLine = log; }
		// Enabling help logs its object's rotation on the next frame.
		Assert.Contains(Obj("help").transform.rotation.ToString(), lines);
	}
}
