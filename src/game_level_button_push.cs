/*
 * Wall button that, at start, finds its child trigger, moving wall and button, registers itself
 * with the trigger and loads the disabled texture for bType 1 or 2. Once the trigger sets
 * pushButton, each frame eases the wall toward endPushTrr and the button toward endButtonTrr,
 * swaps in the disabled texture and enables the linked jump system. The first frame the wall is
 * still over 0.1 from its target with no sound playing starts the audio and hands Cameracube to
 * game_level_start_camera.
 */
using UnityEngine;
using System.Collections;

public class game_level_button_push : MonoBehaviour {
	public Texture defuseTexture;
	public Texture iluminTexture;
	public int textColl;
	private int j = 1;
	private bool fwr = true;
	
	public GameObject targetWall;
	public GameObject thisButton;
	public Vector3 targetWallStartPoss;
	public game_level_button_trigger targetTrigger;
	
	public bool pushButton;
	public bool startWallMove;
	public Transform endPushTrr;
	public Transform endButtonTrr;
	
	public bool jampSysAdd = true;
	public GameObject jampSys;
	public game_level_jamp_system jampSystemScr;
	
	public int bType;
	private bool presetButton;
	
	
	public IEnumerator Start () {
	presetButton = false;
	
	targetTrigger = transform.Find("trigger").GetComponent("game_level_button_trigger") as game_level_button_trigger;
	targetTrigger.buttonObj = this.gameObject;
	targetWall = transform.Find("moveWall").gameObject;
	targetWallStartPoss = targetWall.transform.localPosition;
	thisButton = transform.Find("button").gameObject;
	
	if (bType == 1) defuseTexture = Resources.Load("models/Othe/door_type_1/button_1_DISABLE") as Texture; else
	if (bType == 2) defuseTexture = Resources.Load("models/Othe/door_type_2/button_2_DISABLE") as Texture;
	iluminTexture = Resources.Load("Fx/Button/button_01_self_no") as Texture;
	
	if (jampSysAdd) jampSystemScr = jampSys.GetComponent("game_level_jamp_system") as game_level_jamp_system;
	
	// The jump system is switched off after a 0.1 s wait; Update turns it back on once pushButton
	// is set.
	yield return new WaitForSeconds(0.1f);
	if (jampSysAdd) jampSystemScr.enableJS = false;
	}
	
	public void Update () {
	
	if (pushButton)
	{
	if (jampSysAdd) jampSystemScr.enableJS = true;
	
	thisButton.renderer.material.SetTexture("_MainTex", defuseTexture);
	targetWall.transform.position = Vector3.Lerp(targetWall.transform.position, endPushTrr.position, 0.7f * Time.deltaTime);
	thisButton.transform.position = Vector3.Lerp(thisButton.transform.position, endButtonTrr.position, 1 * Time.deltaTime);
	
	if (!audio.isPlaying && Vector3.Distance(targetWall.transform.position, endPushTrr.position) > 0.1f && !presetButton)
	{
	audio.Play();
	
	game_level_start_camera.ShowCamera2 = transform.FindChild("Cameracube").transform;
	presetButton = true;
	}
	
	}
	}
	
	/// <summary>
	/// j bounces between 0 and textColl - 1, reversing at each end; with textColl 4, starting from
	/// 1, calls give 2, 3, 2, 1, 0, 1.
	/// </summary>
	public void AnimTexture() {
	renderer.materials[4].SetTexture("_Illum", iluminTexture);
	
	if (fwr) j++;
	if (!fwr) j--;
	if (j == textColl - 1) fwr = false;
	if (j == 0) fwr = true;
	
	CancelInvoke("AnimTexture");
	
	}
}
