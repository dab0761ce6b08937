/*
 * Keeps this hidden object trailing the Player. Each frame x and z ease toward the player. y eases
 * down only while the object is more than 0.6 above the player, and eases up toward triggerSet
 * while below it and the player's controller is grounded. Once the level has started, the object
 * copies the player's rotation.
 */
using UnityEngine;

// this script to girl_prefab_fallObject.
[System.Serializable]
public class game_girl_triger_move : MonoBehaviour
{
	public SidescrollControl playerStatuse;
	public GameObject playerObject;
	public GameObject triggerSet;
	private bool downOn;

	public void Start () {
		renderer.enabled = false;
		playerStatuse = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
		playerObject = GameObject.Find ("Player");
	}

	public void Update () {
		Vector3 posX = transform.position;
		// At 60 fps the factor 6*deltaTime is 0.1, closing a tenth of the gap per frame;
		// Mathf.Lerp clamps it, so frames of 1/6 s or longer snap fully.
		posX.x = Mathf.Lerp(transform.position.x, playerObject.transform.position.x, 6*Time.deltaTime);
		transform.position = posX;
		Vector3 posZ = transform.position;
		posZ.z = Mathf.Lerp(transform.position.z, playerObject.transform.position.z, 6*Time.deltaTime);
		transform.position = posZ;
		if (transform.position.y - playerObject.transform.position.y > 0.6f) {
			Vector3 posY = transform.position;
			posY.y = Mathf.Lerp(transform.position.y, playerObject.transform.position.y, 2*Time.deltaTime);
			transform.position = posY;
		}
		if (transform.position.y - triggerSet.transform.position.y < 0 && playerStatuse.character.isGrounded == true) {
			Vector3 posTrg = transform.position;
			posTrg.y = Mathf.Lerp(transform.position.y, triggerSet.transform.position.y, 2*Time.deltaTime);
			transform.position = posTrg;
		}
		if (game_level_start_camera.gameStart == true)
			transform.rotation = playerObject.transform.rotation;
	}
}
