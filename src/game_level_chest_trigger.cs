/*
 * Invisible trigger beside a chest. While the player stands in it, a grounded jump-pad touch opens
 * the chest if allKey in PlayerPrefs is above zero: it adds goldInChest to allGold, uses up one
 * key, plays buttonObj's animation and, 0.5 s later, spawns goldDestroyFx with sound 11. With zero
 * keys the same touch instead plays sound 10 and flashes the key counter.
 */
using UnityEngine;
using System.Collections;

public class game_level_chest_trigger : MonoBehaviour {
	public GameObject buttonObj;
	public GameObject goldDestroyFx;
	
	public SidescrollControl playerStatuse;
	public GameObject playerObject;
	
	public GameObject joSet;
	
	public bool chestOpen;
	public int goldInChest;
	
	public IEnumerator Start () {
	gameObject.layer = 2;
	renderer.enabled = false;
	chestOpen = false;
	playerStatuse = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
	playerObject = GameObject.Find("Player");
	yield return new WaitForSeconds(0.5f);
	joSet = GameObject.Find("RightTouchPad");
	// Integer Random.Range excludes the upper bound, so the chest holds 50 to 149 gold.
	goldInChest = Random.Range(50,150);
	}
	
	public void OnTriggerEnter(Collider coll) {
	if (coll.tag == "Player") playerStatuse.pushButtonPoss = true;
	}
	
	public void OnTriggerStay (Collider coll) {
	
	if (coll.tag == "Player")
	{
		if (!chestOpen && PlayerPrefs.GetInt("allKey") > 0) joSet.guiTexture.texture = Resources.Load("GUI/button_action_png") as Texture;
		
		if	(playerStatuse.jumpTouchPad.IsFingerDown() && playerStatuse.character.isGrounded && !chestOpen && PlayerPrefs.GetInt("allKey") > 0) 
		{
		game_menu_sound_system.PlaySound(9);
		buttonObj.animation.Play();
		chestOpen = true;
		PlayerPrefs.SetInt("allGold",PlayerPrefs.GetInt("allGold") + goldInChest);
		PlayerPrefs.SetInt("allKey",PlayerPrefs.GetInt("allKey") - 1);
		StartCoroutine(PlayChestFX());
		} else
		
		if (playerStatuse.jumpTouchPad.IsFingerDown() && playerStatuse.character.isGrounded && !chestOpen && PlayerPrefs.GetInt("allKey") == 0) StartCoroutine(PlayChestSoundClose());
	}
	}
	
	public void OnTriggerExit (Collider coll) {
	if (coll.tag == "Player") 
	{
	playerStatuse.pushButtonPoss = false;
	joSet.guiTexture.texture = Resources.Load("GUI/button_jump_png") as Texture;
	}
	}
	
	public IEnumerator PlayChestFX()
	{
	yield return new WaitForSeconds(0.5f);
	Instantiate(goldDestroyFx, buttonObj.transform.position,new Quaternion(-0.5f,-0.5f,-0.5f,0.5f));
	game_menu_sound_system.PlaySound(11);
	}
	
	/// <summary>
	/// chestOpen serves as a one-second lock so that a held touch does not replay the refusal on
	/// every physics step; clearing it afterwards allows later tries.
	/// </summary>
	public IEnumerator PlayChestSoundClose()
	{
	if (!chestOpen)
	{
	chestOpen = true;
	game_level_bonus_key.noKeyFlash = true;
	game_menu_sound_system.PlaySound(10);
	yield return new WaitForSeconds(1);
	chestOpen = false;
	}
	}
	
}
