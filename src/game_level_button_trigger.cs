/*
 * Invisible trigger on layer 2 (Ignore Raycast) beside a push button. Entering marks the player as
 * able to push, and staying shows the action icon on RightTouchPad until the button is pushed. A
 * grounded jump-pad touch plays the player's push animation and sound 7, then sets the button's
 * pushButton one second later. Leaving restores the jump icon.
 */
using UnityEngine;
using System.Collections;

public class game_level_button_trigger : MonoBehaviour {
	public GameObject buttonObj;
	public game_level_button_push buttonScript;
	
	public SidescrollControl playerStatuse;
	public GameObject playerObject;
	
	public GameObject joSet;
	private bool presed;
	

	public IEnumerator Start () {
	gameObject.layer = 2;
	renderer.enabled = false;
	playerStatuse = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
	playerObject = GameObject.Find("Player");
	// buttonObj is assigned by game_level_button_push.Start, so it is read only after this 0.5 s
	// wait.
	yield return new WaitForSeconds(0.5f);
	buttonScript = buttonObj.GetComponent("game_level_button_push") as game_level_button_push;
	joSet = GameObject.Find("RightTouchPad");
	}
	
	public void OnTriggerEnter(Collider coll) {
	if (coll.tag == "Player") playerStatuse.pushButtonPoss = true;
	}
	
	public IEnumerator OnTriggerStay (Collider coll) {
	if (coll.tag == "Player")
	{
	if (!buttonScript.pushButton) joSet.guiTexture.texture = Resources.Load("GUI/button_action_png") as Texture;
	if	(playerStatuse.jumpTouchPad.IsFingerDown() && playerStatuse.character.isGrounded && !buttonScript.pushButton && !presed) 
		{
		// presed keeps a held finger from pushing again during the wait.
		presed = true;
		playerStatuse.pushButtonOn = true;
		playerStatuse.StartCoroutine(playerStatuse.PushButton());
		game_menu_sound_system.PlaySound(7);
		yield return new WaitForSeconds(1);
		buttonScript.pushButton = true;
		}
	}
	}
	
	public void OnTriggerExit (Collider coll) {
	if (coll.tag == "Player") 
	{
	playerStatuse.pushButtonPoss = false;
	joSet.guiTexture.texture = Resources.Load("GUI/button_jump_png") as Texture;
	}
	}
	

	public void Update () {

	}
}
