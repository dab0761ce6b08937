/*
 * Runs the level intro and a second camera that shows the door. Start caches both cameras and
 * scene objects, clears the shared static flags and picks a zoom target by screen height. Each
 * Update counts iMove up, moves the player toward the start trigger and pulls the SmoothFollow
 * distance in until it reaches camPoss, which sets gameStart. Setting ShowCamera2 starts
 * ShowCameraOpenDoor, and a tap after its wait runs Close2ndCamera. LateUpdate hides the touch
 * pads during the intro or while Camera2 is shown.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class game_level_start_camera : MonoBehaviour
{
	public GameObject startRotBox;
	public GameObject playerMoveTrigger;
	[NonSerialized]
	public static bool gameStart;
	[NonSerialized]
	public static bool gameEnd;
	[NonSerialized]
	public static bool endComics;
	public float iMove;
	public SmoothFollow smoothScr;
	private float camPoss;
	private float camTime;
	public SidescrollControl playerStatuse;
	public GameObject playerObject;
	[NonSerialized]
	public static Camera Camera1;
	[NonSerialized]
	public static Camera Camera2;
	[NonSerialized]
	public static Transform camera2Transform;
	[NonSerialized]
	public static Transform ShowCamera2;
	public bool touchWait = true;
	public GUIStyle guiStyle;
	public void Start()
	{
		// Camera1 draws every layer (mask -1) and Camera2 draws none; ShowCameraOpenDoor and
		// Close2ndCamera swap these masks along with the active flags.
		game_level_start_camera.Camera1 = camera;
		game_level_start_camera.Camera2 = GameObject.Find("ACamera").camera;
		game_level_start_camera.camera2Transform = game_level_start_camera.Camera2.transform;
		game_level_start_camera.Camera1.active = true;
		game_level_start_camera.Camera2.active = false;
		game_level_start_camera.Camera1.cullingMask = -1;
		game_level_start_camera.Camera2.cullingMask = 0;
		playerMoveTrigger = GameObject.Find("camera_staretLvl_rot");
		playerStatuse = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
		playerObject = GameObject.Find("Player");
		startRotBox = GameObject.Find("girlTriger");
		smoothScr = GetComponent("SmoothFollow") as SmoothFollow;
		game_level_door.openDoorOn = false;
		game_level_start_camera.gameStart = false;
		game_level_start_camera.gameEnd = false;
		touchWait = false;
		guiStyle.font = (Font)Resources.Load("font/Philosopher");
		guiStyle.alignment = TextAnchor.MiddleCenter;
		guiStyle.normal.textColor = Color.white;
		guiStyle.normal.background = (Texture2D)Resources.Load("GUI/black_pic");
		// On level index 1 endComics starts false, which holds back the iMove count and the zoom
		// in Update for as long as it stays false.
		if(Application.loadedLevel == 1)
		{
			game_level_start_camera.endComics = false;
		}
		else
		{
			game_level_start_camera.endComics = true;
		}
		// Update shrinks the distance from 15 to camPoss at camTime units per second: above 640 px
		// that is 8 units at 1.5/s, about 5.3 s; otherwise 11 units at 2.2/s, 5 s.
		smoothScr.distance = 15;
		if(Screen.height > 640)
		{
			camPoss = 7;
			camTime = 1.5f;
		}
		else
		{
			camPoss = 4;
			camTime = 2.2f;
		}
	}
	public void Update()
	{
		if(iMove < 100 && !game_level_start_camera.gameEnd && game_level_start_camera.endComics)
		{
			// At 70 per second iMove reaches 100 after about 1.4 s, and only then does the walk-in
			// begin.
			iMove += 70 * Time.deltaTime;
		}
		else if(iMove >= 100 && !game_level_start_camera.gameStart)
		{
			if(!game_level_start_camera.gameEnd)
			{
				// The door stays open during the walk-in. It closes again when the zoom ends,
				// unless a gem is held or this is a bonus level.
				game_level_door.openDoorOn = true;
			}
			// Lerp with t = 0.4·deltaTime covers about 40% of the remaining gap per second, so the
			// approach slows as it nears the trigger and stops at 0.7.
			if(!game_level_start_camera.gameEnd && Vector3.Distance(playerObject.transform.position,playerMoveTrigger.transform.position) > 0.7f)
			{
				playerObject.transform.position = Vector3.Lerp(playerObject.transform.position,playerMoveTrigger.transform.position,0.4f*Time.deltaTime);
			}
		}
		if(smoothScr.distance > camPoss && !game_level_start_camera.gameStart && game_level_start_camera.endComics)
		{
			smoothScr.distance = smoothScr.distance - camTime*Time.deltaTime;
			if(Vector3.Distance(playerObject.transform.position,playerMoveTrigger.transform.position) > 0.8f && iMove >= 100)
			{
				playerObject.transform.Find("mesh_girl").animation.CrossFade("walk");
			}
			else
			{
				playerStatuse.lastMoveTime -= 30;
				playerObject.transform.Find("mesh_girl").animation.CrossFade("view");
			}
		}
		else if(smoothScr.distance <= camPoss)
		{
			if(!game_level_start_camera.gameStart && !game_level_start_camera.gameEnd && game_level_varible.almazeColl == 0 && !game_level_varible.bonusLvl)
			{
				game_level_door.openDoorOn = false;
			}
			if(!game_level_start_camera.gameStart && !game_level_start_camera.gameEnd)
			{
				playerStatuse.lastMoveTime -= 30;
			}
			if(!game_level_start_camera.gameEnd)
			{
				game_level_start_camera.gameStart = true;
			}
		}
		// The coroutine clears ShowCamera2 before its first yield, so one request starts one
		// coroutine.
		if(game_level_start_camera.ShowCamera2 != null)
		{
			StartCoroutine( ShowCameraOpenDoor(game_level_start_camera.ShowCamera2)); 
		}
		// touchWait turns true only after the two-second wait in ShowCameraOpenDoor, so an early
		// tap does not close the view.
		if(Input.touchCount > 0 && game_level_start_camera.Camera2.active && touchWait)
		{
			Close2ndCamera();
		}
	}
	public void OnGUI()
	{
		GUI.skin = (GUISkin)Resources.Load("GUI/Skin/TestSkin");
		if(game_level_start_camera.Camera2.active && touchWait)
		{
			if(PlayerPrefs.GetString("GameLang") == "rus")
			{
				GUI.Box(new Rect(Screen.width/2 - 200,Screen.height - 170,400,80),"Нажмите на экран\nдля продолжения");
			}
			else
			{
				GUI.Box(new Rect(Screen.width/2 - 200,Screen.height - 170,400,50),"Tap to continue");
			}
		}
	}
	public void LateUpdate()
	{
		if(!game_level_start_camera.gameStart || PlayerPrefs.GetInt("control") == 2)
		{
			playerStatuse.moveTouchPadR.ViewChenge("off");
			playerStatuse.moveTouchPadL.ViewChenge("off");
			playerStatuse.jumpTouchPad.ViewChenge("off");
		}
		if(game_level_start_camera.Camera2.active)
		{
			playerStatuse.moveTouchPadR.ViewChenge("off");
			playerStatuse.moveTouchPadL.ViewChenge("off");
			playerStatuse.jumpTouchPad.ViewChenge("off");
		}
	}
	public virtual IEnumerator ShowCameraOpenDoor(Transform cameraTransform)
	{
		game_level_start_camera.ShowCamera2 = null;
		game_level_start_camera.camera2Transform.position = cameraTransform.position;
		game_level_start_camera.camera2Transform.rotation = cameraTransform.rotation;
		game_level_start_camera.Camera1.cullingMask = 0;
		game_level_start_camera.Camera2.cullingMask = -1;
		game_level_start_camera.Camera2.active = true;
		yield return new WaitForSeconds(2);
		touchWait = true;
	}
	public virtual void Close2ndCamera()
	{
		touchWait = false;
		game_level_start_camera.Camera1.cullingMask = -1;
		game_level_start_camera.Camera2.cullingMask = 0;
		game_level_start_camera.Camera1.active = true;
		game_level_start_camera.Camera2.active = false;
	}
}
