/*
 * Advances comic panels on a tap of this texture or on the Jump button. An st1 panel slides at
 * once. An st2 panel waits until storry1 is at least 800 pixels left (1000 for Jump), and st3
 * fades once storry2 is that far. Fading at 0.1 per second takes about 9.9 s from alpha 1 to pass
 * 0.01, when the object named storry is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class game_menu_storry : MonoBehaviour
{
	public bool nextFrame; // dtn to Next frame ...
	public bool fadeFarame; // dtn to fade out storry...
	public bool loadLevel;
	public bool startLevel;
	public bool st1;
	public bool st2;
	public bool st3;

	public void Start () {
		nextFrame = false;
		startLevel = false;
	}

	public void Update () {
		Touch touch;
		if (Input.touchCount > 0) {
			touch = Input.touches [0];
			if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position)) {
				if (st1)
					nextFrame = true;
				else {
					if (st2 && GameObject.Find ("storry1").guiTexture.pixelInset.x <= -800 )
						nextFrame = true;
					else if (st3 && GameObject.Find("storry2").guiTexture.pixelInset.x <= -800 )
						fadeFarame = true;
				}
			}
		}

		if (nextFrame) {
			Rect inset = guiTexture.pixelInset;
			inset.x -= 800*Time.deltaTime;
			guiTexture.pixelInset = inset;
		}
		if (fadeFarame) {
			Color texAlpha = guiTexture.color;
			texAlpha.a -= .1f*Time.deltaTime;
			guiTexture.color = texAlpha;
		}
		if (guiTexture.color.a < 0.01f)
			Destroy (GameObject.Find ("storry"));
		// With loadLevel set, endComics is raised on every fading frame.
		if (loadLevel && fadeFarame)
			game_level_start_camera.endComics = true;

		if (Input.GetButtonDown ("Jump")) {
			if (st1)
				nextFrame = true;
			else {
				if (st2)
					if (GameObject.Find ("storry1").guiTexture.pixelInset.x <= -1000 )
					{ nextFrame = true; return; }

				if (st3)
					if (GameObject.Find("storry2").guiTexture.pixelInset.x <= -1000 )
						fadeFarame = true;
			}
		}
	}
}
