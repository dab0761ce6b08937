/*
 * While something stays inside, the trigger brakes the menu camera's shared camVelosity in 0.4
 * steps per physics step, toward -4 for "r" or 4 for "l"; entering and leaving toggle
 * inStopTriggerOn.
 */
using UnityEngine;

[System.Serializable]
public class game_menu_stopTrg : MonoBehaviour
{
	public string stopDirection;

	public void OnTriggerEnter (Collider other) {
		game_menu_touch.inStopTriggerOn = true;
	}

	public void OnTriggerStay (Collider other) {
		if (stopDirection == "r" && game_menu_touch.camVelosity > -4)
			game_menu_touch.camVelosity = game_menu_touch.camVelosity - 0.4f;
		if (stopDirection == "l" && game_menu_touch.camVelosity < 4 )
			game_menu_touch.camVelosity = game_menu_touch.camVelosity + 0.4f;
	}

	public void OnTriggerExit () {
		game_menu_touch.inStopTriggerOn = false;
	}
}
