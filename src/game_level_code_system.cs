/*
 * Collects the code typed on its keypad triggers and shows it each frame on visText's TextMesh.
 * After four presses, Update compares codeNow with each entry of cDoorCode. A match runs
 * CodeEnable for that index; otherwise CodeDisable runs. Both flash the text green or red with a
 * sound, clear the code after a delay and then reopen input.
 */
using UnityEngine;
using System.Collections;

public class game_level_code_system : MonoBehaviour {
	public GameObject[] cDoor;
	public string[] cDoorCode;
	
	public string codeNow;
	public GameObject visText;
	
	public int bPresNum;
	public bool goodCode;
	public bool notAPress;

	public void Start () {
	
	}

	public void Update () {
	(visText.GetComponent(typeof(TextMesh)) as TextMesh).text = codeNow;
	
	// Each coroutine zeroes bPresNum and sets notAPress before its first yield, so this block runs
	// once per four presses.
	if (bPresNum == 4)
	{
	
		for (var i = 0; i < cDoorCode.Length; i++)
		{
			if (cDoorCode[i] == codeNow) 
			{
			StartCoroutine(CodeEnable(i));
			goodCode = true;
			}
		}
		
		if (!goodCode) StartCoroutine(CodeDisable());

	
	}
	
	
	}
	
	public IEnumerator CodeEnable(int door)
	{
	bPresNum = 0;
	notAPress = true;
	yield return new WaitForSeconds(1);
	visText.renderer.material.color = Color.green;
	var tempColor1 = visText.renderer.material.color;
	tempColor1.a = 1;
	visText.renderer.material.color = tempColor1;
	game_menu_sound_system.PlaySound(9);
	yield return new WaitForSeconds(0.5f);
	// cDoor and cDoorCode are parallel arrays: the index of the matching code picks the door whose
	// game_level_codeWall starts moving.
	var openDoorObj = cDoor[door].GetComponent("game_level_codeWall") as game_level_codeWall;
	openDoorObj.wMove = true;
	yield return new WaitForSeconds(2);
	codeNow = "";
	yield return new WaitForSeconds(0.1f);
	goodCode = false;
	notAPress = false;
	visText.renderer.material.color = Color.white;
	var tempColor2 = visText.renderer.material.color;
	tempColor2.a = 1;
	visText.renderer.material.color = tempColor2;
	}
	
	public IEnumerator CodeDisable()
	{
	bPresNum = 0;
	notAPress = true;
	yield return new WaitForSeconds(1);
	visText.renderer.material.color = Color.red;
	var tempColor1 = visText.renderer.material.color;
	tempColor1.a = 1;
	visText.renderer.material.color = tempColor1;
	game_menu_sound_system.PlaySound(10);
	yield return new WaitForSeconds(2);
	codeNow = "";
	yield return new WaitForSeconds(0.1f);
	goodCode = false;
	notAPress = false;
	visText.renderer.material.color = Color.white;
	var tempColor2 = visText.renderer.material.color;
	tempColor2.a = 1;
	visText.renderer.material.color = tempColor2;
	}
	
}
