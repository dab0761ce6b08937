/*
 * Runs an episode-ending menu button that unlocks only after game_menu_almaseBase reports the
 * matching episode's collectibles complete. On start it marks the linked wheel component complete
 * and makes sure level progress passes the episode end. After a delay it activates the button and
 * records which episode ended. Update polls touches through the PushButton coroutine; a hit sets
 * buttonClickOn, after which the button rises each frame and loads levelLoad once the click sound
 * stops.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class game_menu_bonusLvlSet : MonoBehaviour
{
	private Vector3 startPoss;

	public RaycastHit hit;

	public Ray ray;

	private bool buttonClickOn;

	public int levelLoad;

	private bool pushOn;

	public bool lvlActive;

	public GameObject myRRR;

	public GameObject lastTurnWheelSys;

	public game_menu_lastTurnWheelSys lastTurnWheelSysComp;

	public int endEpisodeInt;

	public virtual IEnumerator Start()
	{
		startPoss = transform.localPosition;
		lastTurnWheelSysComp = lastTurnWheelSys.GetComponent("game_menu_lastTurnWheelSys") as game_menu_lastTurnWheelSys;
		// The wheel object's name picks the episode, so the button can only activate when it is
		// linked to LastTurnWheelSys1 or LastTurnWheelSys2.
		if (game_menu_almaseBase.ep1EndOn && lastTurnWheelSys.name == "LastTurnWheelSys1")
		{
			lastTurnWheelSysComp.isComplite = true;
			// Progress is raised to just past the episode's last level (never lowered) before the
			// 5-second wait, while the button stays inactive until the wait ends.
			if (PlayerPrefs.GetInt("levelComplit") < endEpisodeInt + 1)
			{
				PlayerPrefs.SetInt("levelComplit", endEpisodeInt + 1);
			}
			yield return new WaitForSeconds(5f);
			lvlActive = true;
			PlayerPrefs.SetInt("epEnd", 1);
		}
		else if (game_menu_almaseBase.ep2EndOn && lastTurnWheelSys.name == "LastTurnWheelSys2")
		{
			lastTurnWheelSysComp.isComplite = true;
			if (PlayerPrefs.GetInt("levelComplit") < endEpisodeInt + 1)
			{
				PlayerPrefs.SetInt("levelComplit", endEpisodeInt + 1);
			}
			yield return new WaitForSeconds(5f);
			lvlActive = true;
			PlayerPrefs.SetInt("epEnd", 2);
		}
		else
		{
			lvlActive = false;
		}
	}

	public virtual void Update()
	{
		// Touches are ignored while the settings panel slides or moves down.
		if (Input.touchCount > 0 && !game_menu_settings.slideOn && !game_menu_settings.moveDown)
		{
			StartCoroutine(PushButton());
		}
		else
		{
			pushOn = false;
		}
		// Rises 0.01 per frame until it is 0.2 above its start, about 20 frames, then waits for
		// the click sound to finish before loading.
		if (buttonClickOn && transform.localPosition.y - startPoss.y < 0.2f)
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.y += 0.01f;
			transform.localPosition = localPosition;
		}
		else if (buttonClickOn && !(transform.localPosition.y - startPoss.y < 0.2f) && !GameObject.Find("buttonAudio").audio.isPlaying)
		{
			game_level_loading_screen.goMenu = true;
			Application.LoadLevel(levelLoad);
		}
	}

	public virtual IEnumerator PushButton()
	{
		// pushOn allows only one pending check at a time, but Update clears it on any frame
		// without a touch.
		if (pushOn || Input.touchCount == 0)
		{
			yield break;
		}
		pushOn = true;
		yield return new WaitForSeconds(0.1f);
		if (Input.touchCount != 0)
		{
			// If the touch lifts during the 0.1-second wait, the ray from the previous check is
			// reused.
			ray = Camera.mainCamera.ScreenPointToRay(Input.GetTouch(0).position);
		}
		if (Physics.Raycast(ray, out hit, 100f) && hit.collider.gameObject == gameObject && lvlActive)
		{
			if (!GameObject.Find("buttonAudio").audio.isPlaying)
			{
				GameObject.Find("buttonAudio").audio.Play();
			}
			buttonClickOn = true;
		}
		pushOn = false;
	}

	public virtual IEnumerator LoadLevelAssing(int lvl)
	{
		AsyncOperation async = Application.LoadLevelAsync(lvl);
		yield return async;
		Debug.Log("Loading complete");
	}

	public virtual void Main()
	{
	}
}
