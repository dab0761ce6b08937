// The level-select menu (build index 0): the moving camera and its level points, the level buttons, the panels and the decorations.
// Layout: level point k (0 is the play spot, 1 to 20 the levels) lies at Point(k), Spacing apart along -x (screen right);
// the camera looks along -z (yaw 177), and the thing to tap at point k (play spot, level button) lies Depth ahead,
// at the middle of the screen when the camera stands there. Level points and stop triggers are on layer 2 so taps pass them.
using System;
using UnityEngine;
using B = Build;

public static class MenuScene
{
	public const float Spacing = 6, Depth = 10;
	public static readonly Quaternion CamRotation = Quaternion.Euler(0, 177, 0);
	public static Vector3 Point(int k) { return new Vector3(-Spacing * k, 0, 0); }
	// A place seen from point k: right and up of the screen middle, depth ahead (world units).
	public static Vector3 Front(int k, float right = 0, float up = 0, float depth = Depth) { return Point(k) + CamRotation * new Vector3(right, up, depth); }

	public static void Build()
	{
		var cam = B.Obj("Main Camera", Point(0), null, "MainCamera");
		cam.transform.rotation = CamRotation;
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioListener>();
		B.Audio(cam);
		cam.AddComponent<Rigidbody>().useGravity = false;
		cam.AddComponent<BoxCollider>().size = Vector3.one * 0.5f;
		var touch = cam.AddComponent<game_menu_touch>();
		cam.AddComponent<game_menu_camera_rott>();
		var cloudTarget = B.Obj("cloudTarget", Point(0) + new Vector3(0, 2.5f, 0), cam.transform);

		var points = new Transform[21];
		for (int k = 0; k <= 20; k++)
		{
			var p = B.Box("level_" + k.ToString("00") + "_trg", Point(k), Vector3.one, true, null, false);
			p.layer = 2;
			points[k] = p.transform;
		}
		for (int k = 0; k <= 20; k++)
		{
			var t = points[k].gameObject.AddComponent<game_menu_level_trg>();
			t.trgId = k;
			t.leftTrg = points[Math.Max(k - 1, 0)];
			t.rightTrg = points[Math.Min(k + 1, 20)];
		}
		touch.trgCamPos = points;
		Stop("stopTrg_left", Point(0) + new Vector3(Spacing / 2, 0, 0), "l");
		Stop("stopTrg_right", Point(20) - new Vector3(Spacing / 2, 0, 0), "r");

		var musik = B.Audio(B.Obj("musik", Point(0)));
		musik.clip = Clip("Audio/Egypt game");
		musik.loop = true;
		musik.Play();
		B.Audio(B.Obj("buttonAudio", Point(0))).clip = Clip("Audio/buttonPress");

		// The play spot.
		B.Box("playTrg", Front(0), new Vector3(1.5f, 1, 0.3f));
		var particle = B.Obj("playParticle", Front(0, 0, 0, Depth - 0.5f));
		particle.AddComponent<ParticleEmitter>().emit = false;
		particle.AddComponent<game_othe_antiLag>();
		Mesh("Box001wall", Front(0, 0, 0, Depth + 1)).renderer.sharedMaterial.mainTexture = B.Tex("menu/mesh/stoune_texture");
		Mesh("blik_play", Front(0, 0.6f, 0.4f, Depth - 0.4f)).AddComponent<game_menu_spark_blik>();

		// The gem check comes before the bonus buttons: its Start sets the episode flags that their Start reads.
		B.Obj("almazeBase", Vector3.zero).AddComponent<game_menu_almaseBase>();

		// Level buttons; 10 and 20 are the episodes' bonus levels, opened by the gems and the reward wheels.
		for (int n = 1; n <= 20; n++)
		{
			var button = B.Box("button_" + n, Front(n), new Vector3(1.2f, 0.8f, 0.3f));
			var number = Mesh("number", Front(n, 0, 0, Depth - 0.2f), button.transform);
			number.AddComponent<TextMesh>().text = n.ToString();
			number.AddComponent<game_othe_set3DTextColor>().textColor = Color.white;
			if (n % 10 == 0)
			{
				var bonus = button.AddComponent<game_menu_bonusLvlSet>();
				bonus.levelLoad = n;
				bonus.endEpisodeInt = n - 1;
				bonus.lastTurnWheelSys = Wheels(n / 10);
				Mesh("blik_bonus" + n / 10, Front(n, 0.5f, 0.35f, Depth - 0.4f)).AddComponent<game_menu_spark_blik>();
			}
			else
			{
				Mesh("zamok", Front(n, 0, 0, Depth - 0.3f), button.transform);
				button.AddComponent<game_menu_button_touch>().levelLoad = n;
			}
		}

		// Gems found, a row above each bonus button: red, green, blue 1-6 (episode 1) and 11-16 (episode 2).
		string[] colours = { "red", "green", "blue" };
		for (int ep = 1; ep <= 2; ep++)
			for (int slot = 0; slot < 18; slot++)
			{
				string name = colours[slot / 6] + "_" + ((ep - 1) * 10 + slot % 6 + 1);
				var gem = Mesh("gem_" + name, Front(ep * 10, -2.55f + 0.3f * slot, 1.1f));
				gem.AddComponent<game_menu_almaze>().almazeName = name;
				gem.AddComponent<othe_almaze_rot>();
			}

		// Screen overlays and panels.
		var loading = Gui("LoadingScreen", 0, 0, "GUI/l0");
		var ls = loading.gameObject.AddComponent<game_level_loading_screen>();
		ls.chMenu = true;
		ls.startNoView = true;
		var hint = Gui("doubleTap", 0, 0.3f, "menu/GUI/doubleTapAnim/1");
		hint.color = new Color(0.5f, 0.5f, 0.5f, 0);
		hint.gameObject.AddComponent<game_menu_double_tap>();
		var settingsObj = B.Obj("settings", Vector3.zero);
		var settings = settingsObj.AddComponent<game_menu_settings>();
		settings.ClickSound = B.Audio(settingsObj);
		settings.gMenuPossY = -431;   // the panel starts pulled up
		settings.load1st = B.Obj("firstLoading", Vector3.zero);
		settings.load1st.AddComponent<game_othe_1stloading>();
		var sound = B.Obj("soundSystem", Vector3.zero);
		B.Audio(sound);
		sound.AddComponent<game_menu_sound_system>();
		var shop = B.Obj("InAppPurcharse", Vector3.zero);
		B.Audio(shop);
		shop.AddComponent<InAppPurcharse>();
		B.Obj("stats", Vector3.zero).AddComponent<WWWzapros>();
		var rateObj = B.Obj("rateIt", Vector3.zero);
		B.Audio(rateObj);
		var rate = rateObj.AddComponent<RateIt>();
		rate.mySkin1 = Resources.Load("GUI/Skin/TestSkin") as GUISkin ?? new GUISkin();
		rate.Click = Clip("Audio/click");

		// Decorations and debug helpers.
		var weed = Mesh("perekati", Vector3.zero);
		weed.AddComponent<game_menu_perekati>();
		var spawn = B.Obj("perekatiSpawn", Front(0, -3.5f, -1.2f));
		spawn.AddComponent<game_menu_perekatiSpawn>().spawnObj = B.Prefab(weed);
		Mesh("face", Front(0, 2, 0.8f, Depth + 2)).AddComponent<othe_lookRotation>();
		Mesh("fire", Front(0, -2, 0.8f)).AddComponent<othe_animate_Tile_Texure>();
		var glow = Mesh("jewelGlow", Front(10, 2.2f, -1.1f)).AddComponent<othe_animate_Tile_Texure>();
		glow.isCollorDo = true;
		glow.isCollor = "red";
		var wing = Mesh("wing", Front(0, 1.8f, -0.9f));
		wing.AddComponent<game_othe_move_plane_ving>();
		wing.AddComponent<help>();
		Mesh("stone", Front(0, -1.8f, -0.9f)).AddComponent<game_othe_otheTexture_set>().otheTexture = new[] { B.Tex("menu/mesh/stoune_texture") };
		var flag = Mesh("flag", Front(1, 2, 0.9f)).AddComponent<game_othe_setColor>();
		flag.matInt = 1;
		flag.mColor = Color.red;
		var rotor = Mesh("rotor", Front(1, -2, 0.9f));
		rotor.AddComponent<test_rotate>();
		rotor.AddComponent<testClass2>();
		Mesh("cloud", new Vector3(0, 2.5f, -30)).AddComponent<SmoothFollow2D>().target = cloudTarget.transform;
		var logo = Gui("gcLogo", 0, 0, "GUI/gc_logo_png");
		logo.pixelInset = new Rect(10, 10, 96, 96);
		logo.gameObject.AddComponent<othe_scale_texture>();
		B.Obj("guiTest", Vector3.zero).AddComponent<guiTestScr>();
		B.Obj("fps", Vector3.zero).AddComponent<othe_fps_viever>();
	}

	static void Stop(string name, Vector3 at, string direction)
	{
		var s = B.Box(name, at, new Vector3(Spacing + 0.5f, 2, 2), true, null, false);
		s.layer = 2;
		s.AddComponent<game_menu_stopTrg>().stopDirection = direction;
	}

	// A shown object with no collider, turned like the camera.
	static GameObject Mesh(string name, Vector3 at, Transform parent = null)
	{
		var go = B.Obj(name, at, parent);
		go.transform.rotation = CamRotation;
		go.AddComponent<Renderer>();
		return go;
	}

	static GUITexture Gui(string name, float x, float y, string texture) { return B.GuiTexture(name, x, y, new Rect(), texture); }
	static AudioClip Clip(string path) { return Resources.Load(path) as AudioClip; }

	// The reward wheels of an episode, under its bonus button.
	static GameObject Wheels(int ep)
	{
		int k = ep * 10;
		var sys = B.Obj("LastTurnWheelSys" + ep, Front(k, 0, -1.1f));
		B.Audio(sys).clip = Clip("Audio/stormwispgo01");
		var w = sys.AddComponent<game_menu_lastTurnWheelSys>();
		w.epName = "ep" + ep + "Wheels";
		w.wheel1 = Mesh("wheel1", Front(k, -0.8f, -1.1f), sys.transform);
		w.wheel2 = Mesh("wheel2", Front(k, 0, -1.1f), sys.transform);
		w.wheel3 = Mesh("wheel3", Front(k, 0.8f, -1.1f), sys.transform);
		// The second wheel turns down to 30. A wheel counts as done only once past 30, and the host's fixed
		// step turns it exactly 1 degree a frame, so the wheels start half a degree off whole numbers.
		w.w1rX = w.w3rX = 0.5f;
		w.w2rX = 60.5f;
		w.centrIcon = Mesh("centrIcon", Front(k, 0, -1.1f, Depth - 0.3f), sys.transform);
		B.Audio(w.centrIcon);
		var icon = w.centrIcon.AddComponent<game_menu_centerBonus>();
		icon.cname = "ep" + ep + "CenterBonus";
		icon.PushSound = Clip("Audio/almazePicap");
		return sys;
	}
}
