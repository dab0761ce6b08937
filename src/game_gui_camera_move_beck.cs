/*
 * Places a semi-transparent button in the top-right corner. While it is held during play, it pulls
 * the SmoothFollow camera distance out, and releasing lets the distance ease back. The static
 * camBec flag records the pulling state, and LateUpdate uses it to switch the player's three touch
 * pads off. Visibility is recomputed each frame from the pause-menu, game-start and second-camera
 * states.
 */
using UnityEngine;

// this script to GUI_prefab_back.
[System.Serializable]
public class game_gui_camera_move_beck : MonoBehaviour
{
	public SidescrollControl playerStatuse;
	public GameObject playerObject;
	private float camPoss;
	public static bool camBec;

	public void Start () {
		playerStatuse = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
		playerObject = GameObject.Find ("Player");
		Color startColor = guiTexture.color;
		startColor.a = 0.35f;
		guiTexture.color = startColor;
		transform.position = Vector3.zero;
		Rect insetX = guiTexture.pixelInset;
		// With a 64-pixel-wide texture on an 800-wide screen, x = 800 - 84 = 716, leaving a
		// 20-pixel right margin.
		insetX.x = Screen.width - (guiTexture.pixelInset.width + 20);
		guiTexture.pixelInset = insetX;
		int pos = 20;
		// Narrower screens get a 50-pixel top margin instead of 20.
		if (Screen.width < 1000)
			pos = 50;
		Rect insetY = guiTexture.pixelInset;
		insetY.y = Screen.height - (guiTexture.pixelInset.height + pos);
		guiTexture.pixelInset = insetY;
		// camPoss is the resting follow distance that game_level_start_camera zooms in to; holding
		// the button pulls the camera out to camPoss plus 6 at 10 units per second.
		if (Screen.height > 640)
			camPoss = 7;
		else
			camPoss = 4;
	}

	public void Update () {
		if (game_level_start_camera.gameStart == true)
		{
			Touch touch;
			if (Input.touchCount > 0) {
				touch = Input.touches [0];

				if (guiTexture.HitTest(touch.position) && game_gui_pauseMenu.moveDown == false ){
					Color texAlpha = guiTexture.color;
					texAlpha.a = 0.5f;
					guiTexture.color = texAlpha;
					// Distance grows by 10 per second until it reaches camPoss + 6 and can
					// overshoot by one frame's step; camBec is set only on growing frames, so it
					// stays true while the button is held at the limit.
					if ( GameObject.Find ("Main Camera").GetComponent<SmoothFollow>().distance < camPoss + 6 ) {
						GameObject.Find ("Main Camera").GetComponent<SmoothFollow>().distance = GameObject.Find ("Main Camera").GetComponent<SmoothFollow>().distance + 10 * Time.deltaTime;
						camBec = true;
					}
				}
				else {
					Color texAlpha2 = guiTexture.color;
					texAlpha2.a = 0.35f;
					guiTexture.color = texAlpha2;
					// A touch off the button, or no touch at all, shrinks the distance back toward
					// camPoss and clears camBec on the first shrinking frame.
					if ( GameObject.Find ("Main Camera").GetComponent<SmoothFollow>().distance > camPoss ) {
						GameObject.Find ("Main Camera").GetComponent<SmoothFollow>().distance = GameObject.Find ("Main Camera").GetComponent<SmoothFollow>().distance - 10 * Time.deltaTime;
						camBec = false;
					}
				}
			}
			else {

				Color texAlpha3 = guiTexture.color;
				texAlpha3.a = 0.35f;
				guiTexture.color = texAlpha3;
				if ( GameObject.Find ("Main Camera").GetComponent<SmoothFollow>().distance > camPoss ) {
					GameObject.Find ("Main Camera").GetComponent<SmoothFollow>().distance = GameObject.Find ("Main Camera").GetComponent<SmoothFollow>().distance - 10 * Time.deltaTime;
					camBec = false;
				}
			}
		}

		if (game_gui_pauseMenu.moveDown == true || game_level_start_camera.gameStart == false || game_level_start_camera.Camera2.active == true)
			guiTexture.enabled = false; else
			guiTexture.enabled = true;

		// Levels 10 and 20 hide the button regardless of the check above.
		if (Application.loadedLevel == 10 || Application.loadedLevel == 20)
			guiTexture.enabled = false;
	}

	public void LateUpdate () {
		if (camBec == true) {
			playerStatuse.moveTouchPadR.ViewChenge("off");
			playerStatuse.moveTouchPadL.ViewChenge("off");
			playerStatuse.jumpTouchPad.ViewChenge("off");
		}
	}
}
