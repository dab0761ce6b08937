/*
 * Drives the level-selection camera, which each frame eases 7% of the way toward the sideMove
 * transform. A horizontal swipe or the Left/Right buttons retarget it to the static sideLeftTrg or
 * sideRightTrg. Tapping the playTrg collider runs WaitEmit, which moves the camera to
 * level_01_trg. trgCamPosInt is saved to PlayerPrefs every frame and restores the camera position
 * when Start runs more than a second after launch.
 */
using System.Collections;
using UnityEngine;

// this script to camera pointer in the Level selection Menu.
[System.Serializable]
public class game_menu_touch : MonoBehaviour
{
	public static float camVelosity;
	public float tapSpeed = .3f;
	public float lastTapTime = 0;
	public static bool moveOnToWall;
	public static Vector3 wallToMove;
	public static bool inTriggerOn;
	public static bool inStopTriggerOn;
	public static int jTime;
	public GUIStyle theStyle;
	public RaycastHit hit;
	public Ray ray;
	public float fps;
	public float maxFps;
	public float minFps = 100;
	public GUIStyle buttonExitStyle;
	public GUIStyle buttonYesStyle;
	public GUIStyle buttonNoStyle;
	public string moveSide = string.Empty;
	public static Transform sideLeftTrg;
	public static Transform sideRightTrg;
	public Transform sideMove;
	public bool emitOn;
	public Transform[] trgCamPos;
	public static int trgCamPosInt;
	public float magSlideX;
	public GameObject addHend;
	public bool shopAct;
	public bool touchEnable = true;
	private Vector3 startCamPosition;
	public static bool stopTouch;

	public void Start () {
		if (Screen.width > 1000)
			Camera.main.fieldOfView = 21;
		else
			Camera.main.fieldOfView = 19;
		Screen.sleepTimeout = 0;
		startCamPosition = transform.position;
		if (sideMove != null)
			transform.position = sideMove.position;
		wallToMove = new Vector3(0.36f,transform.position.y,16);
		moveOnToWall = false;
		inTriggerOn = false;
		inStopTriggerOn = false;
		shopAct = false;
		touchEnable = true;
		stopTouch = false;
		magSlideX = -200;
		if (!PlayerPrefs.HasKey("camPosId"))
			PlayerPrefs.SetInt("camPosId",0);
		trgCamPosInt = PlayerPrefs.GetInt("camPosId");
		// Only a later load of this scene jumps to the saved trgCamPos entry, which must exist in
		// the array; the first load heads for level_00_trg instead.
		if (Time.time > 1)
			transform.position = trgCamPos[trgCamPosInt].position;
		else
			sideMove = GameObject.Find ("level_00_trg").transform;
		if (!PlayerPrefs.HasKey("clouchID"))
			PlayerPrefs.SetInt("clouchID",0);
		if (PlayerPrefs.GetInt("clouchID") == 1)
			addHend = (GameObject)Instantiate(Resources.Load("Preffabs/Add/Konfeta"), transform.position, transform.rotation);
	}

	public void OnGUI () {
		if (sideMove != null) {
			// magSlideX eases 7% per OnGUI call: toward -100 at level_00_trg, toward 0 when the
			// shop is active there, and toward -200 elsewhere; e.g. from -200 toward -100 the
			// first call gives -193.
			if (sideMove.name == "level_00_trg" && shopAct == false)
				magSlideX = Mathf.Lerp(magSlideX, -100, 0.07f);
			else if (sideMove.name == "level_00_trg" && shopAct == true)
				magSlideX = Mathf.Lerp(magSlideX, 0, 0.07f);
			else { magSlideX = Mathf.Lerp(magSlideX, -200, 0.07f);
				shopAct = false; }
		}
	}

	public void Update () {
		PlayerPrefs.SetInt("camPosId",trgCamPosInt);

		if (Input.touchCount > 0) {
			ray = Camera.mainCamera.ScreenPointToRay(Input.GetTouch(0).position);
			// Because magSlideX approaches -100 from below, taps pass the <= -90 gate at
			// level_00_trg, but they are blocked once it climbs toward 0 for the shop.
			if (Physics.Raycast(ray, out hit, 100) && game_menu_settings.slideOn == false && game_menu_settings.moveDown == false && magSlideX <= -90)
				if (hit.collider.name == "playTrg") {
					GameObject.Find ("playParticle").particleEmitter.emit = true;
					GameObject.Find ("Box001wall").renderer.material.mainTexture = Resources.Load ("menu/mesh/stoune_texture2") as Texture;
					StartCoroutine(WaitEmit());
				}
		}
		Vector2 touchDeltaPosition = Vector2.zero;
		// touchDeltaPosition is only set on a Began frame, where the Moved check fails, so on
		// Moved frames it is zero; e.g. deltaPosition.x -15 gives 15, which is over 10 and targets
		// the right side.
		if (Input.touchCount == 1 && Input.touches[0].phase == TouchPhase.Began) {
			touchDeltaPosition = Input.GetTouch(0).deltaPosition;
			if (game_menu_settings.slideOn == false && game_menu_settings.moveDown == false)
			{ lastTapTime = Time.realtimeSinceStartup; }
		}

		if (Input.touchCount == 1 && game_menu_settings.slideOn == false && game_menu_settings.moveDown == false && stopTouch != true) {
			if (Input.touchCount == 1 ) {
				if (Input.GetTouch(0).phase == TouchPhase.Moved && touchEnable == true) {

					if (touchDeltaPosition.x - Input.GetTouch(0).deltaPosition.x > 10) {

						// to left point with any speed...
						camVelosity = 3;
						moveSide = "right";
						sideMove = sideRightTrg;
						touchEnable = false;
					}

					if (touchDeltaPosition.x - Input.GetTouch(0).deltaPosition.x < -10) {

						// to Right point with any speed...
						camVelosity = -3;
						moveSide = "left";
						sideMove = sideLeftTrg;
						touchEnable = false;
					}
				}
			}
		}
		if (sideMove != null)
			transform.position = Vector3.Lerp(transform.position,sideMove.position,0.07f);

		if (sideMove != null) {
			// Getting within 0.4 of the target re-enables swipes, so each swipe moves one step.
			if (Mathf.Abs(Vector3.Distance(transform.position,sideMove.position)) < 0.4f)
				touchEnable = true;
		}

		// The buttons ignore touchEnable and the settings state, so they can retarget mid-move.
		if (Input.GetButtonDown ("Left")) {
			// to left point with any speed...
			camVelosity = -3;
			moveSide = "left";
			sideMove = sideLeftTrg;
			touchEnable = false;
		}

		if (Input.GetButtonDown ("Right")) {

			// to Right point with any speed...
			camVelosity = 3;
			moveSide = "right";
			sideMove = sideRightTrg;
			touchEnable = false;
		}
	}

	public IEnumerator WaitEmit () {
		// Update starts this on every frame the ray hits playTrg; emitOn makes later starts return
		// at once until the 1.5-second sequence ends.
		if (emitOn == false) {
			emitOn = true;
			audio.clip = Resources.Load ("Audio/playClick") as AudioClip;
			audio.volume = 0.1f;
			audio.Play ();
			yield return new WaitForSeconds (0.5f);
			sideMove = GameObject.Find ("level_01_trg").transform;
			yield return new WaitForSeconds (1);
			GameObject.Find ("playParticle").particleEmitter.emit = false;
			GameObject.Find ("Box001wall").renderer.material.mainTexture = Resources.Load ("menu/mesh/stoune_texture") as Texture;
			emitOn = false;
		}
	}

	public IEnumerator fpsShow () {
		// Takes one instantaneous reading, updates maxFps, and updates minFps only for readings
		// above 10.
		fps = 1.0f / Time.deltaTime;
		if (fps > maxFps)
			maxFps = fps;
		if (fps < minFps && fps > 10)
			minFps = fps;
		yield return new WaitForSeconds (1.0f);
	}

	public void LateUpdate () {
	}
}
