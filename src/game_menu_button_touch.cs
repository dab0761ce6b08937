/*
 * Runs a level-select button. It unlocks when saved progress reaches one below its level, and a
 * tap either opens the shop for an unpaid paid level or starts the level. A tap counts only if it
 * begins and ends on this button while the camera moves less than 0.5 units, so swiping the menu
 * does not trigger it. After a confirmed tap the button rises, then LoadingScreenOn loads the
 * level once the click sound finishes.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class game_menu_button_touch : MonoBehaviour
{
	private Vector3 startPoss;

	public RaycastHit hit;

	public Ray ray;

	private bool buttonClickOn;

	public int levelLoad;

	private bool pushOn;

	public bool lvlActive;

	public GameObject myRRR;

	public Vector2 touchPosVector2;

	public Vector3 camPosPress;

	public virtual void Start()
	{
		startPoss = transform.localPosition;
		// With levelComplit at 4, any levelLoad of 5 or less is active; a missing key reads as 0,
		// which leaves only levels up to 1 active.
		if (PlayerPrefs.GetInt("levelComplit") + 1 >= levelLoad)
		{
			lvlActive = true;
		}
		else
		{
			lvlActive = false;
		}
		if (!lvlActive)
		{
			renderer.material = (Material)Resources.Load("Menu/mesh/Materials/knopki_non_aktive");
			transform.Find("zamok").renderer.enabled = true;
		}
		else
		{
			renderer.material = (Material)Resources.Load("Menu/mesh/Materials/knopki_aktive");
			transform.Find("zamok").renderer.enabled = false;
		}
	}

	public virtual void Update()
	{
		// Input is ignored while the shop is shown, while the settings panel moves, or after a
		// previous click has set noCLICK.
		if (Input.touchCount > 0 && !game_menu_settings.slideOn && !game_menu_settings.moveDown && !game_menu_settings.noCLICK && !game_menu_touch.stopTouch && PlayerPrefs.GetInt("ShowShop") == 0)
		{
			PushButton();
		}
		pushOn = false;
		if (buttonClickOn && transform.localPosition.y - startPoss.y < 0.2f)
		{
			Vector3 localPosition = transform.localPosition;
			localPosition.y += 0.01f;
			transform.localPosition = localPosition;
		}
		else if (buttonClickOn && !(transform.localPosition.y - startPoss.y < 0.2f) && !GameObject.Find("buttonAudio").audio.isPlaying)
		{
			StartCoroutine(LoadingScreenOn());
		}
	}

	public virtual void PushButton()
	{
		if (!pushOn && Input.touchCount != 0)
		{
			pushOn = true;
			// The touch and camera positions are captured at Began and compared at Ended; the ray
			// is cast from the press position, not the release position.
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				touchPosVector2 = Input.GetTouch(0).position;
				camPosPress = Camera.mainCamera.transform.position;
			}
			if (Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				ray = Camera.mainCamera.ScreenPointToRay(touchPosVector2);
				if (Physics.Raycast(ray, out hit, 100f) && hit.collider.gameObject == gameObject && lvlActive && !(Mathf.Abs(camPosPress.x - Camera.mainCamera.transform.position.x) >= 0.5f))
				{
					// levelLoad indexes game_level_varible.LevelCost directly, so it must lie
					// within that array's bounds.
					if (PlayerPrefs.GetInt("PaydLevel_" + levelLoad) == 0 && game_level_varible.LevelCost[levelLoad] != 0)
					{
						if (!GameObject.Find("buttonAudio").audio.isPlaying)
						{
							GameObject.Find("buttonAudio").audio.Play();
						}
						PlayerPrefs.SetInt("NextLevelNumber", levelLoad);
						PlayerPrefs.SetInt("NextLevelCost", game_level_varible.LevelCost[levelLoad]);
						PlayerPrefs.SetInt("ShowShop", 1);
					}
					else
					{
						if (!GameObject.Find("buttonAudio").audio.isPlaying)
						{
							GameObject.Find("buttonAudio").audio.Play();
						}
						buttonClickOn = true;
						// Setting noCLICK stops every button of this class from accepting a second
						// tap.
						game_menu_settings.noCLICK = true;
					}
				}
			}
			pushOn = false;
		}
	}

	public virtual void CheckBuy()
	{
	}

	public virtual IEnumerator LoadingScreenOn()
	{
		// Clearing buttonClickOn and checking goMenu keep later Update calls from starting a
		// second load.
		buttonClickOn = false;
		game_level_loading_screen.loadLvl = levelLoad;
		if (!game_level_loading_screen.goMenu)
		{
			game_level_loading_screen.goMenu = true;
			yield return new WaitForSeconds(0.1f);
			GC.Collect();
			Application.LoadLevel(levelLoad);
		}
	}

	public virtual void Main()
	{
	}
}
