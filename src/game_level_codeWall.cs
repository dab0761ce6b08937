/*
 * While wMove is set, the wall eases toward endPushTrr each frame. PlayAudio, guarded by aPlayOn,
 * plays the sound once and hands any Cameracube child to game_level_start_camera.
 */
using UnityEngine;

public class game_level_codeWall : MonoBehaviour {
	public GameObject targetWall;
	public Transform endPushTrr;
	public bool wMove;
	public bool aPlayOn;

	public void Start () {
	
	}

	public void Update () {
		if (wMove)
		{
		targetWall.transform.position = Vector3.Lerp(targetWall.transform.position, endPushTrr.position, 0.7f * Time.deltaTime);
		PlayAudio();
		}
	}
	
	public void PlayAudio()
	{
	 if (!aPlayOn)
	 {
	 audio.Play();
	 if (transform.FindChild("Cameracube")) game_level_start_camera.ShowCamera2 = transform.FindChild("Cameracube").transform;
	 aPlayOn = true;
	 }
	}
}
