// Builds a level scene (build index 1 to 20) in code, as the level's scene file would in Unity.
// Every level is one straight course along +x on a floor whose top is y = 0 (the heroine stands at
// y = 1), with one of each puzzle element in turn; X below gives where each one is.
using UnityEngine;

public static class LevelScene
{
	// The course, left to right (x of each element's centre).
	public static class X
	{
		public const float Spawn = -3, Start = 0, Gold1 = 2, Gem1 = 5.5f, Button = 8, ButtonWall = 10.5f, ButtonJump = 12.9f, ButtonBarrier = 14,
			Key = 16, Code1 = 18, Code2 = 20, Code3 = 22, Code4 = 24, CodeDoor1 = 26.5f, CodeDoor2 = 28, Gold2 = 30, Chest = 31, Lift = 35,
			ConveyorR = 46.5f, ConveyorL = 51, TiltButton = 55, Tilt = 59, Gold3 = 60, MillButton = 64.5f, MillJump1 = 66.9f, Mill = 68,
			MillJump2 = 69.5f, Plate = 73, PlateDoor = 76, Corner = 78.3f, CornerBack = 80.2f, JumpForward = 81.9f, Barrier = 83, JumpUp = 87.1f,
			UpBlock = 90, Gem2 = 90.5f, Side = 94, Door = 97, Exit = 99.5f;
	}

	public static void Build(int level)
	{
		bool bonus = level % 10 == 0;
		var fx = global::Build.Prefab(new GameObject("almazDestroyFx"));

		// Touch pads first, so that they read a touch before the heroine's script in each frame.
		var padL = Pad("MovePadL", 0, 20, null);
		var padR = Pad("MovePadR", 0, 140, null);
		var jump = Pad("RightTouchPad", 1, -120, "GUI/button_jump_png");
		var zoom = Obj("b_zoom", 0, 0);
		zoom.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 80, 80);
		zoom.AddComponent<game_gui_camera_move_beck>();
		var logo = global::Build.GuiTexture("logo", 0, 0, new Rect(680, 430, 96, 40), "GUI/gc_logo_png");
		logo.gameObject.AddComponent<othe_scale_texture>();

		Audio(Obj("soundSystem", 0, 0)).gameObject.AddComponent<game_menu_sound_system>();
		Audio(Obj("music", 0, 0)).gameObject.AddComponent<game_level_music>();
		Audio(Obj("InAppPurcharse", 0, 0)).gameObject.AddComponent<InAppPurcharse>();
		var loading = Obj("LoadingScreen", 0, 0);
		loading.AddComponent<GUITexture>();
		loading.AddComponent<game_level_loading_screen>();
		Obj("ACamera", X.Door, 2, -6).AddComponent<Camera>();
		Obj("camera_staretLvl_rot", X.Start, 1);
		var girlTriger = Obj("girlTriger", X.Start, 1);
		Obj("Cameracube1", X.Door, 2, -6);

		// The heroine.
		var side = Obj("2D Side Scroller", 0, 0);
		var player = Obj("Player", X.Spawn, 1, 0, side.transform);
		player.tag = "Player";
		var cc = player.AddComponent<CharacterController>();
		cc.radius = 0.4f;
		cc.height = 2;
		Audio(player);
		player.AddComponent<game_player_footstep>().walkSounds = new[] { (AudioClip)Resources.Load("Audio/g_run/Pr_014A") };
		var control = player.AddComponent<SidescrollControl>();
		control.moveTouchPadL = padL;
		control.moveTouchPadR = padR;
		control.jumpTouchPad = jump;
		var mesh = Obj("mesh_girl", X.Spawn, 0, 0, player.transform);
		mesh.transform.localEulerAngles = new Vector3(0, 90, 0);
		mesh.AddComponent<Animation>();
		mesh.AddComponent<Renderer>();
		Obj("shadow_mesh_girl", X.Spawn, 0.02f, 0, player.transform).AddComponent<Renderer>();
		Obj("smouke", X.Spawn, 0.1f, 0, player.transform).AddComponent<ParticleEmitter>();
		Audio(Obj("girlJamp", X.Spawn, 1, 0, player.transform));
		Obj("Bip001 L Hand", X.Spawn, 1, 0.3f, mesh.transform);
		var marker = Obj("girl_prefab_fallObject", X.Spawn, 1);
		marker.AddComponent<Renderer>();
		marker.AddComponent<game_girl_triger_move>().triggerSet = girlTriger;
		Obj("sun", 0, 20).AddComponent<game_sun_rotation>().plasPoint = 45;

		var cam = Obj("Main Camera", X.Spawn, 6, -15);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		Audio(cam);
		var follow = cam.AddComponent<SmoothFollow>();
		follow.target = player.transform;
		follow.height = 2;
		cam.AddComponent<game_level_start_camera>();
		var vars = cam.AddComponent<game_level_varible>();
		vars.setBonus = bonus;
		if (!bonus) { var keys = GemKeys(level); vars.almaze1name = keys[0]; vars.almaze2name = keys[1]; }
		cam.AddComponent<game_gui_pauseMenu>();

		// Ground: floor, the block beside the lift with the pit under it, the end walls.
		Solid("floor_1", new Vector3(13, -0.5f, 0), new Vector3(42, 1, 4));
		Solid("lift_pit", new Vector3(X.Lift, -1, 0), new Vector3(2, 1, 4));
		Solid("lift_block", new Vector3(39.5f, 1.25f, 0), new Vector3(7, 3.5f, 4));
		Solid("floor_2", new Vector3(73.5f, -0.5f, 0), new Vector3(61, 1, 4));
		Solid("wall_left", new Vector3(-6, 2, 0), new Vector3(1, 4, 4));
		Solid("wall_right", new Vector3(102, 2, 0), new Vector3(1, 4, 4));
		foreach (var x in new[] { X.Gold1, X.Gold2, X.Gold3 })
		{
			var coin = PickUp("gold", x);
			coin.tag = "gold";
			coin.AddComponent<game_level_gold>();
		}

		if (!bonus) Gem(1, X.Gem1, 1, fx);

		// Push button: its wall slides back out of the way and its jump zone comes on.
		var push = Obj("button_push", X.Button, 0);
		Materials(push, 5);
		Audio(push);
		var pushScript = push.AddComponent<game_level_button_push>();
		pushScript.bType = 1;
		pushScript.textColl = 3;
		Trigger("trigger", X.Button, 1.6f, push.transform).AddComponent<game_level_button_trigger>();
		Solid("moveWall", new Vector3(X.ButtonWall, 1.5f, 0), new Vector3(0.5f, 3, 1), push.transform);
		var button = Obj("button", X.Button, 1, 0.9f, push.transform);
		Materials(button, 5);
		Colour(button, "r");
		Obj("Cameracube", X.ButtonWall, 2, -6, push.transform);
		pushScript.endPushTrr = Obj("endPushTrr", X.ButtonWall, 1.5f, 3).transform;
		pushScript.endButtonTrr = Obj("endButtonTrr", X.Button, 1, 1.1f).transform;
		pushScript.jampSys = JumpZone("jampSys_button", X.ButtonJump, "forward", new Vector3(15.5f, 1.3f, 0));
		Barrier("barrier_button", X.ButtonBarrier);

		// Code keypad 1 2 3 4; code 1234 opens both doors.
		var code = Obj("code_system", X.Code2, 0);
		var codeScript = code.AddComponent<game_level_code_system>();
		codeScript.visText = Obj("code_text", 21, 3, 0.8f);
		codeScript.visText.AddComponent<TextMesh>();
		codeScript.visText.AddComponent<Renderer>();
		float[] keyX = { X.Code1, X.Code2, X.Code3, X.Code4 };
		for (int i = 0; i < 4; i++)
		{
			var key = Trigger("code_button_" + (i + 1), keyX[i], 0.8f).AddComponent<game_level_code_button_trriger>();
			key.bNumStr = (i + 1).ToString();
			key.cButtonObj = code;
			Colour(Obj("code_key_" + (i + 1), keyX[i], 1, 0.9f), "y");
		}
		codeScript.cDoor = new[] { CodeWall("code_door_1", X.CodeDoor1, true), CodeWall("code_door_2", X.CodeDoor2, true) };
		codeScript.cDoorCode = new[] { "1234", "1234" };

		// Chest.
		var chest = Trigger("chest_trigger", X.Chest, 1.2f).AddComponent<game_level_chest_trigger>();
		chest.buttonObj = Obj("chest", X.Chest, 0.5f, 0.9f);
		chest.buttonObj.AddComponent<Animation>();
		chest.buttonObj.AddComponent<Renderer>();
		chest.goldDestroyFx = fx;

		// Lift: up from the floor (platform top 0) to the block's top (3).
		var lift = Obj("lift_system", X.Lift, 0);
		var liftScript = lift.AddComponent<game_level_lift_system>();
		var platform = Solid("lift_platform", new Vector3(X.Lift, -0.25f, 0), new Vector3(2, 0.5f, 2));
		liftScript.platform = platform;
		liftScript.pointA = Obj("lift_pointA", X.Lift, -0.25f, 0, lift.transform).transform;
		liftScript.pointB = Obj("lift_pointB", X.Lift, 2.75f, 0, lift.transform).transform;
		var liftTrigger = Trigger("lift_trigger", X.Lift, 1.8f, platform.transform, false).AddComponent<game_level_lift_triger>();
		liftTrigger.platform = platform;
		liftTrigger.liftSystem = lift;

		// Conveyors: right, then left.
		Trigger("conveyor_r", X.ConveyorR, 3).AddComponent<level_game_elevator_trigger>().trgSide = "r";
		Trigger("conveyor_l", X.ConveyorL, 2).AddComponent<level_game_elevator_trigger>().trgSide = "l";

		// Tilting floor (its slab only shows; she walks on the floor under it) and its button.
		var tilt = Obj("tilt_floor", X.Tilt, 0.1f);
		tilt.transform.localScale = new Vector3(6, 0.3f, 2);
		tilt.AddComponent<Renderer>();
		var tiltScript = tilt.AddComponent<game_level_rotDoorSystem>();
		tiltScript.trgrObject = Trigger("tilt_trigger", X.Tilt, 6, null, false);
		tiltScript.trgrObject.AddComponent<game_level_rotDoorSystem_trr>();
		tiltScript.rottButton = Obj("tilt_button_mesh", X.TiltButton, 1.2f, 0.9f);
		tiltScript.rottButton.AddComponent<Renderer>();
		Trigger("tilt_button", X.TiltButton, 0.8f).AddComponent<game_level_rotDorSystem_button>().rotDoor = tilt;

		// Mill door over a barrier: while it is open its two jump zones carry her across and back.
		var mill = Obj("mill_door", X.Mill, 2.5f);
		mill.transform.localScale = new Vector3(0.3f, 3, 2);
		mill.AddComponent<Renderer>();
		var millScript = mill.AddComponent<game_level_melnicaDoorSystem>();
		millScript.rottButton = Obj("mill_button_mesh", X.MillButton, 1.2f, 0.9f);
		millScript.rottButton.AddComponent<Renderer>();
		millScript.jampSys_1 = JumpZone("mill_jump_1", X.MillJump1, "forward", new Vector3(69.5f, 1.3f, 0));
		millScript.jampSys_2 = JumpZone("mill_jump_2", X.MillJump2, "forward", new Vector3(66.5f, 1.3f, 0));
		Barrier("barrier_mill", X.Mill);
		Trigger("mill_button", X.MillButton, 0.8f).AddComponent<game_level_melnica_buttonTrr>().rotDoor = mill;

		// Pressure plate and the wall it opens.
		var plate = Obj("push_plate", X.Plate, 0.02f);
		plate.AddComponent<Renderer>();
		var pushWall = Trigger("push_wall", X.Plate, 1, null, false).AddComponent<game_level_push_wall>();
		pushWall.platform = plate;
		pushWall.doorAtack = CodeWall("push_door", X.PlateDoor, false);

		// A bend: running right the corner turns her to a yaw of -20 and the one just past it turns
		// her back to the course's heading; running left, the other way round.
		Corner("corner", X.Corner, -20, 0);
		Corner("corner_back", X.CornerBack, 0, -20);

		// Forward jump over a barrier, up jump onto a block (the second gem on top).
		JumpZone("jump_forward", X.JumpForward, "forward", new Vector3(84.5f, 1.3f, 0));
		Barrier("barrier_forward", X.Barrier);
		Solid("up_block", new Vector3(X.UpBlock, 1, 0), new Vector3(4, 3, 4));
		JumpZone("jump_up", X.JumpUp, "up", new Vector3(87.4f, 4.2f, 0), new Vector3(89, 3.8f, 0));
		if (!bonus) Gem(2, X.Gem2, 3.5f, fx);

		Trigger("side_trigger", X.Side, 1).AddComponent<game_level_triget_side>();

		// The door (leaves slide apart in z) and the exit behind it.
		var door = Obj("door", X.Door, 0);
		Audio(door);
		door.AddComponent<game_level_door>().anotheMove = true;
		Solid("Object001", new Vector3(X.Door, 1.5f, 0.5f), new Vector3(0.5f, 3, 1), door.transform);
		Solid("Object002", new Vector3(X.Door, 1.5f, -0.5f), new Vector3(0.5f, 3, 1), door.transform);
		Trigger("exit", X.Exit, 1).AddComponent<game_level_endGameTriger>();

		Decorations(player);
		if (level == 1) Comic();
		if (bonus)
		{
			PickUp("key", X.Key, Obj("KeySpawnSystem", X.Key, 1).transform).AddComponent<game_level_key>();
			var keys = Obj("keyCounter", 0.93f, 0.9f);
			keys.AddComponent<GUIText>();
			keys.AddComponent<game_level_bonus_key>();
			var icon = Obj("keyIcon", 0, 0);
			icon.AddComponent<GUITexture>().pixelInset = new Rect(700, 410, 40, 50);
			icon.AddComponent<bonusLevel_key>();
		}
	}

	// The two gem keys of a level: jevelsInt 1 = green, red; 2 = blue, green; 3 = red, blue. Levels
	// 1-9 give red/green/blue _1.._6 once each; levels 11-19 the same with _11.._16.
	public static string[] GemKeys(int level)
	{
		int ep = level > 10 ? 10 : 0, l = level - ep - 1, g = l / 3, t = l % 3;
		string[] first = { "green", "blue", "red" }, second = { "red", "green", "blue" };
		return new[] { first[t] + "_" + (ep + 2 * g + (t == 2 ? 2 : 1)), second[t] + "_" + (ep + 2 * g + (t == 0 ? 1 : 2)) };
	}

	// Scenery and the debug helpers, each on a small object of its own.
	static void Decorations(GameObject player)
	{
		Obj("face", 6, 2.5f, 2).AddComponent<Renderer>().gameObject.AddComponent<othe_lookRotation>();
		var torch = Obj("torch", 12, 2.5f, 2);
		torch.AddComponent<Renderer>();
		torch.AddComponent<othe_animate_Tile_Texure>();
		var sign = Obj("sign", 2, 2.5f, 2);
		sign.AddComponent<Renderer>();
		var lang = sign.AddComponent<game_level_lang_chang>();
		lang.texture_rus = global::Build.Tex("GUI/jewels_pad_close_rus");
		lang.texture_eng = global::Build.Tex("GUI/jewels_pad_close_eng");
		Obj("wing", 20, 3, 2).AddComponent<Renderer>().gameObject.AddComponent<game_othe_move_plane_ving>();
		var stone = Obj("stone", 40, 5, 2);
		stone.AddComponent<Renderer>();
		var texSet = stone.AddComponent<game_othe_otheTexture_set>();
		texSet.otheTexture = new[] { global::Build.Tex("menu/mesh/stoune_texture"), global::Build.Tex("menu/mesh/stoune_texture2") };
		texSet.otheTextureInt = 1;
		var text = Obj("text3d", 50, 3, 2);
		text.AddComponent<TextMesh>().text = "Egypt";
		text.AddComponent<Renderer>();
		text.AddComponent<game_othe_set3DTextColor>().textColor = Color.yellow;
		var painted = Obj("painted", 60, 3, 2);
		painted.AddComponent<Renderer>();
		var setColor = painted.AddComponent<game_othe_setColor>();
		setColor.mColor = Color.red;
		setColor.matInt = 1;
		Obj("antiLag", 0, 0).AddComponent<game_othe_antiLag>();
		Obj("1stloading", 0, 0).AddComponent<game_othe_1stloading>();
		Obj("sky", 0, 1, 20).AddComponent<SmoothFollow2D>().target = player.transform;
		Obj("Konfeta", 0, 0).AddComponent<setParent>().konfeta = true;
		Obj("testClass", 0, 0).AddComponent<testClass>().myPlayer = new PlayerData();
		// It prints its rotation every frame: off, as unticked in the inspector.
		Obj("help", 0, 0).AddComponent<help>().enabled = false;
		Obj("test_rotate", 10, 4, 2).AddComponent<test_rotate>();
		Obj("testClass2", 16, 4, 2).AddComponent<testClass2>();
		Obj("guiTestScr", 0, 0).AddComponent<guiTestScr>();
		Obj("fps", 0, 0).AddComponent<othe_fps_viever>();
	}

	// Level 1's intro comic: three full-screen panels.
	static void Comic()
	{
		var root = Obj("storry", 0, 0);
		for (int i = 1; i <= 3; i++)
		{
			var panel = Obj("storry" + i, 0, 0, 0, root.transform);
			panel.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width, Screen.height);
			var s = panel.AddComponent<game_menu_storry>();
			s.st1 = i == 1;
			s.st2 = i == 2;
			s.st3 = i == 3;
			s.loadLevel = i == 3;
		}
	}

	static GameObject Gem(int n, float x, float y, GameObject fx)
	{
		var gem = Trigger("almaze" + n, x, 0.8f, null, false);
		gem.transform.position = new Vector3(x, y, 0);
		var script = gem.AddComponent<game_level_almaze>();
		script.almazeInt = n;
		script.almazDestroyFx = fx;
		var shape = Obj("almaze_mesh", x, y, 0, gem.transform);
		shape.AddComponent<Renderer>();
		shape.AddComponent<othe_almaze_rot>();
		return gem;
	}

	// A corner trigger: its target1 gives her yaw running right, its target2 running left.
	static void Corner(string name, float x, float rightYaw, float leftYaw)
	{
		var corner = Trigger(name, x, 1).AddComponent<game_level_round_triger>();
		corner.target1 = Obj(name + "_target1", x, 1);
		corner.target1.transform.rotation = Quaternion.Euler(0, rightYaw, 0);
		corner.target2 = Obj(name + "_target2", x, 1);
		corner.target2.transform.rotation = Quaternion.Euler(0, leftYaw, 0);
	}

	// A wall across the path that game_level_codeWall slides back (+z) to open.
	static GameObject CodeWall(string name, float x, bool cameraSpot)
	{
		var holder = Obj(name, x, 0);
		Audio(holder);
		var script = holder.AddComponent<game_level_codeWall>();
		script.targetWall = Solid(name + "_wall", new Vector3(x, 1.5f, 0), new Vector3(0.5f, 3, 1), holder.transform);
		Materials(script.targetWall, 2);
		var colour = script.targetWall.AddComponent<game_level_wall_color>();
		colour.wType = 1;
		colour.wColor = "y";
		script.endPushTrr = Obj(name + "_end", x, 1.5f, 3, holder.transform).transform;
		if (cameraSpot) Obj("Cameracube", x, 2, -6, holder.transform);
		return holder;
	}

	// A jump zone just left of an obstacle; "forward" goes to target1, "up" to target1 then target2.
	static GameObject JumpZone(string name, float x, string type, Vector3 target1, Vector3? target2 = null)
	{
		var zone = Trigger(name, x, 1.4f);
		var script = zone.AddComponent<game_level_jamp_system>();
		script.jampType = type;
		script.target1 = global::Build.Obj(name + "_target1", target1);
		script.target2 = target2.HasValue ? global::Build.Obj(name + "_target2", target2.Value) : script.target1;
		return zone;
	}

	// Too high to walk or hop over (a normal jump rises about 0.25).
	static void Barrier(string name, float x) { Solid(name, new Vector3(x, 0.6f, 0), new Vector3(0.5f, 1.2f, 4)); }

	// A pad 100 x 100 at 20 above the bottom, x pixels from the left (anchor 0) or right (anchor 1) edge.
	static Joystick Pad(string name, float anchor, float x, string texture)
	{
		var go = Obj(name, anchor, 0);
		var g = go.AddComponent<GUITexture>();
		g.pixelInset = new Rect(x, 20, 100, 100);
		if (texture != null) g.texture = global::Build.Tex(texture);
		go.AddComponent<game_level_scale_button>();
		return go.AddComponent<Joystick>();
	}

	static GameObject Obj(string name, float x, float y, float z = 0, Transform parent = null)
	{
		return global::Build.Obj(name, new Vector3(x, y, z), parent);
	}

	static GameObject Solid(string name, Vector3 centre, Vector3 size, Transform parent = null)
	{
		return global::Build.Box(name, centre, size, false, parent);
	}

	// A trigger volume 2 high and 2 deep standing on the floor, on the Ignore Raycast layer so that
	// her look-ahead ray passes it.
	static GameObject Trigger(string name, float x, float width, Transform parent = null, bool visible = true)
	{
		var go = global::Build.Box(name, new Vector3(x, 1, 0), new Vector3(width, 2, 2), true, parent, visible);
		go.layer = 2;
		return go;
	}

	// A small trigger that she passes through, at her chest's height.
	static GameObject PickUp(string name, float x, Transform parent = null)
	{
		var go = global::Build.Box(name, new Vector3(x, 1.5f, 0), new Vector3(0.6f, 0.6f, 0.6f), true, parent);
		go.layer = 2;
		return go;
	}

	static AudioSource Audio(GameObject go) { return global::Build.Audio(go); }

	static void Materials(GameObject go, int count)
	{
		var r = go.GetComponent<Renderer>() ?? go.AddComponent<Renderer>();
		r.sharedMaterials = new Material[count];
		for (int i = 0; i < count; i++) r.sharedMaterials[i] = new Material();
	}

	static void Colour(GameObject go, string colour)
	{
		if (!go.GetComponent<Renderer>()) go.AddComponent<Renderer>();
		var c = go.AddComponent<game_level_button_type_color>();
		c.bType = 1;
		c.bColor = colour;
	}
}
