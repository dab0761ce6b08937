/*
 * Plays random footstep clips while the player walks or runs. Update sets the step gap from the
 * current animation and, while aPly is true, starts PlayStepSounds. That coroutine clears aPly,
 * plays one clip, waits audioStepLength and sets aPly again, so steps are spaced by that gap.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class game_player_footstep : MonoBehaviour
{
	public AudioClip[] walkSounds;
	public float audioStepLength = 0.55f;
	public bool aPly = true;
	public SidescrollControl playerStatuse;
	public GameObject playerObject;
	public void Start()
	{
		playerStatuse = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
		playerObject = GameObject.Find("Player");
	}
	public virtual IEnumerator PlayStepSounds()
	{
		// The first branch covers movement with a touch pad on the ground; the second covers a
		// walk animation with no pad pressed, such as the intro walk-in.
		if(playerStatuse.character.isGrounded && SidescrollControl.canJump && !audio.isPlaying && (playerStatuse.moveTouchPadR.IsFingerDown() || playerStatuse.moveTouchPadL.IsFingerDown()))
		{
			aPly = false;
			audio.clip = walkSounds[UnityEngine.Random.Range(0,walkSounds.Length)];
			audio.volume = 0.5f;
			audio.Play();
			yield return new WaitForSeconds(audioStepLength);
			aPly = true;
			audio.Stop();
		}
		else if(playerStatuse.girlModels.animation.IsPlaying("walk"))
		{
			aPly = false;
			audio.clip = walkSounds[UnityEngine.Random.Range(0,walkSounds.Length)];
			audio.volume = 0.5f;
			audio.Play();
			yield return new WaitForSeconds(audioStepLength);
			aPly = true;
			audio.Stop();
		}
		else
		{
			audio.Stop();
			yield return null;
		}
	}
	public void Update()
	{
		// Run steps come 0.35 s apart and walk steps 0.55 s; if neither animation plays, the last
		// value is kept.
		if(playerStatuse.girlModels.animation.IsPlaying("run"))
		{
			audioStepLength = 0.35f;
		}
		if(playerStatuse.girlModels.animation.IsPlaying("walk"))
		{
			audioStepLength = 0.55f;
		}
		if(!game_level_start_camera.gameEnd && aPly)
		{
			if(playerStatuse.girlModels.animation.IsPlaying("run") || playerStatuse.girlModels.animation.IsPlaying("walk"))
			{
				StartCoroutine( PlayStepSounds());
			}
		}
	}
}
