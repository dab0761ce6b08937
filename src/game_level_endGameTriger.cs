using UnityEngine;

// this script to the level's exit (a trigger): going through the open door ends the level.
[System.Serializable]
public class game_level_endGameTriger : MonoBehaviour
{
	public static bool startEnd;

	public SidescrollControl playerStatuse;
	public GameObject playerObject;

	public void Start () {
		startEnd = false;
		gameObject.layer = 2;
		if (renderer) renderer.enabled = false;
		playerStatuse = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
		playerObject = GameObject.Find("Player");
	}

	/// <summary>
	/// Counts only once play has started, as the door also stands open while she walks out of it at
	/// the level's opening. The results panel saves the progress and offers Continue.
	/// </summary>
	public void OnTriggerEnter (Collider coll) {
		if (coll.tag == "Player" && game_level_door.openDoorOn && game_level_start_camera.gameStart && !startEnd) {
			startEnd = true;
			playerStatuse.endLevelTrgr = true;
			playerStatuse.endLevelThe = true;
			playerStatuse.OnEndGame();
			game_level_start_camera.gameEnd = true;
			game_gui_pauseMenu.moveDown = true;
		}
	}
}
