using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one global state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Shared steps: each test starts from fresh PlayerPrefs and loads a scene of the example host.
public abstract class GameTest
{
	protected GameTest()
	{
		Build.Register();
		PlayerPrefs.FilePath = null;
		PlayerPrefs.DeleteAll();
		Input.HostReset();
		Host.quit = false;
		Host.Report = s => Reports.Add(s);
		Screen.width = 800;
		Screen.height = 480;
		// Statics that no Start resets outlive scenes in the game, and so they would across tests.
		game_menu_almaseBase.ep1EndOn = game_menu_almaseBase.ep2EndOn = false;
		game_level_loading_screen.setImg = false;
		game_level_endGameTriger.startEnd = false;
		game_menu_touch.trgCamPosInt = 0;
		SidescrollControl.canJump = true;
		game_menu_sound_system.oldNum = 1;
		game_gui_camera_move_beck.camBec = false;
		game_level_start_camera.ShowCamera2 = null;
		game_level_bonus_key.noKeyFlash = false;
	}

	protected readonly System.Collections.Generic.List<string> Reports = new System.Collections.Generic.List<string>();

	protected static void Load(int scene) { Host.LoadScene(scene); Host.Step(); }
	protected static void Frames(int n) { for (int i = 0; i < n; i++) Host.Step(); }
	protected static void Wait(float seconds) { Host.Run(seconds); }

	// Steps frames until the condition holds; fails after the given game time.
	protected static void Until(Func<bool> condition, float seconds = 10, string what = "condition")
	{
		for (float t = 0; !condition(); t += Host.FrameTime)
		{
			Assert.True(t < seconds, "timed out waiting for " + what);
			Host.Step();
		}
	}

	// A tap at a screen point counted from the top-left, as the example's show prints it.
	protected static void Tap(float x, float y)
	{
		Input.HostDown(0, x, Screen.height - y);
		Host.Step();
		Input.HostUp(0);
		Host.Step();
	}

	protected static void Hold(int finger, float x, float y) { Input.HostDown(finger, x, Screen.height - y); Host.Step(); }
	protected static void Release(int finger) { Input.HostUp(finger); Host.Step(); }
	// A finger moved from one point to the other in the given number of moved frames, one a frame, as the example's swipe.
	protected static void Drag(float x1, float y1, float x2, float y2, int moves)
	{
		Hold(0, x1, y1);
		for (int i = 1; i <= moves; i++) { Input.HostMove(0, x1 + (x2 - x1) * i / moves, Screen.height - (y1 + (y2 - y1) * i / moves)); Host.Step(); }
		Release(0);
	}

	protected static GameObject Obj(string name) { return GameObject.Find(name); }
	protected static T Script<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }
	protected static T First<T>() where T : Component
	{
		return Host.AllObjects().Select(o => o.GetComponent<T>()).First(c => c != null);
	}

	// The GUI control drawn last frame whose text contains this, or whose image is this asset.
	protected static GUIRecord Drawn(string textOrImage)
	{
		return GUI.Drawn.FirstOrDefault(r => r.Image == textOrImage || (r.Text ?? "").Contains(textOrImage));
	}

	// Taps the middle of the GUI control drawn last frame with this text or image.
	protected static void TapControl(string textOrImage)
	{
		var r = Drawn(textOrImage);
		Assert.True(r != null, "no control " + textOrImage);
		Tap(r.Rect.x + r.Rect.width / 2, r.Rect.y + r.Rect.height / 2);
	}
}
