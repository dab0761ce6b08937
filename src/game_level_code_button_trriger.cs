/*
 * Invisible keypad trigger. While the player stands in it, a grounded jump-pad touch plays the
 * push animation and sound 7, appends bNumStr to the code in the game_level_code_system on
 * cButtonObj and counts the press there. bPresOn blocks further presses for one second, and the
 * system's notAPress blocks them while a code is being checked.
 */
using UnityEngine;
using System.Collections;

public class game_level_code_button_trriger : MonoBehaviour {
	public GameObject cButtonObj;
	public game_level_code_system cButtonScript;
	
	public SidescrollControl playerStatuse;
	public GameObject playerObject;
	
	public GameObject joSet;
	
	public string bNumStr;
	public bool bPresOn;
	

	public IEnumerator Start () {
	gameObject.layer = 2;
	renderer.enabled = false;
	playerStatuse = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
	playerObject = GameObject.Find("Player");
	yield return new WaitForSeconds(0.5f);
	cButtonScript = cButtonObj.GetComponent("game_level_code_system") as game_level_code_system;
	joSet = GameObject.Find("RightTouchPad");
	}
	
	public void OnTriggerEnter(Collider coll) {
	if (coll.tag == "Player") playerStatuse.pushButtonPoss = true;
	}
	
	public IEnumerator OnTriggerStay (Collider coll) {
	if (coll.tag == "Player")
	{
	// The action icon is set on every stay step, even while presses are blocked.
	joSet.guiTexture.texture = Resources.Load("GUI/button_action_png") as Texture;
	if	(playerStatuse.jumpTouchPad.IsFingerDown() && playerStatuse.character.isGrounded && !bPresOn && !cButtonScript.notAPress) 
		{
		bPresOn = true;
		playerStatuse.pushButtonOn = true;
		playerStatuse.StartCoroutine(playerStatuse.PushButton());
		// With bNumStr "3" and codeNow "12", a press makes codeNow "123" and raises bPresNum by
		// one.
		cButtonScript.bPresNum = cButtonScript.bPresNum + 1;
		cButtonScript.codeNow = cButtonScript.codeNow + bNumStr;
		game_menu_sound_system.PlaySound(7);
		yield return new WaitForSeconds(1);
		bPresOn = false;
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
