/*
 * Moves a CharacterController side-scroller from three on-screen Joystick pads. Each Update turns
 * the model toward the last chosen side, takes horizontal motion from the right or left pad,
 * handles grounded jumps and air gravity, then calls Move. The coroutines JampForward, JampUp and
 * PushButton drive the body or model while their flags jampFOn, jampUOn and pushButtonOn are set.
 * Those flags block pad input through OtheOK, and the two jump flags also skip Move and the extra
 * gravity. The jump loops end only when something else clears their flag.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class SidescrollControl : MonoBehaviour
{
	/// <summary>
	/// Update calls IsFingerDown on these pads every frame and nothing here assigns them, so they
	/// need to be set on the component.
	/// </summary>
	public Joystick moveTouchPadL;
	public Joystick moveTouchPadR;
	public Joystick jumpTouchPad;
	
	public float forwardSpeed = 4;
	public float backwardSpeed = 4;
	/// <summary>
	/// Start overwrites this with 10, and on a jump it becomes velocity.y, which stays under the
	/// clamp of 15.
	/// </summary>
	public float jumpSpeed = 16;
	/// <summary>
	/// Only movement.x is scaled, so with forwardSpeed 4 and a right vector along x the character
	/// drifts 1 unit per second in the air.
	/// </summary>
	public float inAirMultiplier = 0.25f;
	
	Transform thisTransform;
	public CharacterController character;
	
	/// <summary>
	/// Carries vertical speed between frames and is zeroed whenever the controller ends a move
	/// grounded.
	/// </summary>
	Vector3 velocity;
	/// <summary>
	/// Static, so every instance shares it. A jump clears it, and it is set again once the
	/// character is grounded with the jump pad released.
	/// </summary>
	[NonSerialized]
	public static bool canJump = true;

	
	//my scripts valiabels-------------------
	public GameObject girlModels;
	public GameObject shadowGirlModels;
	public GameObject fxStep;
	public GameObject jumpFx;
	/// <summary>
	/// Holds "R" or "L", set by the last pad pressed. Update turns the model toward it, and
	/// PushButton picks its clip from it.
	/// </summary>
	public string sideDirection = "R";
	
	/// <summary>
	/// While this or jampUTriger is true, pressing jump on the ground plays the sound but starts no
	/// jump.
	/// </summary>
	public bool jampFTriger = false;
	public bool jampFOn = false;
	
	public bool jampUTriger = false;
	public bool jampUOn = false;
	
	/// <summary>
	/// While true, the jump pad has no effect.
	/// </summary>
	public bool pushButtonPoss = false;
	public bool pushButtonOn = false;
	
	/// <summary>
	/// Time of the last move or jump; after 25 seconds the idle clip gives way to "view" or
	/// "dance".
	/// </summary>
	public float lastMoveTime;
	
	public bool endLevelTrgr = false;
	public bool endLevelThe = false;
	
	public bool liftTrger = true;
	/// <summary>
	/// "r" or "l" shifts the transform 3 units per second along local x every frame, whatever the
	/// input; any other value does nothing.
	/// </summary>
	public string elevatorSide;
	
	/// <summary>
	/// Lowers the model's eased local height while running from -1.0 to -1.2.
	/// </summary>
	public bool moveToPlatoUp = false;
	
	public string sideNow;
	public bool rotEnd = false;
	
	/// <summary>
	/// Lets the jump sound start once per press and is re-armed when the pad is released.
	/// </summary>
	public bool jsound = true;
	
	/// <summary>
	/// When true the wall raycast is ignored and the character always moves.
	/// </summary>
	public bool ignoreRayCastOn;
	
	void Start() 
	{
		
		lastMoveTime = Time.time;
		// Objects are found by name; a missing one makes the later member access throw.
		girlModels = GameObject.Find("mesh_girl");
		shadowGirlModels = GameObject.Find("shadow_mesh_girl");
		fxStep = GameObject.Find("smouke");
		jumpFx = Resources.Load("Preffabs/jumpFx") as GameObject;
		
		thisTransform = GetComponent(typeof(Transform)) as Transform;
		character = GetComponent(typeof(CharacterController)) as CharacterController;
		
		jumpSpeed = 10;
		
		// Starts at -1.0, the same height Update eases toward when moveToPlatoUp is false.
		Vector3 startPos = girlModels.transform.localPosition;
		startPos.y = -1.0f;
		girlModels.transform.localPosition = startPos;
		
		
	}
	
	public void OnEndGame()
	{
		moveTouchPadL.ResetJoystick();
		moveTouchPadR.ResetJoystick();	
		jumpTouchPad.ResetJoystick();	
			
	}
	
	void Update() 
	{
		// Built in units per second, then scaled by deltaTime before Move.
		Vector3 movement = Vector3.zero;
		
		// My movements R
		
		
		
		if(sideDirection == "R")
		{
			// Called every frame, not only while a pad is held, so a turn completes after release.
			RotatePlayer("Right", "L");
		}
		
		if(sideDirection == "L")
		{
			RotatePlayer("Left", "R");
		}	
		
		
		// The right pad wins: if both pads are down, only this branch runs.
		if(moveTouchPadR.IsFingerDown() && OtheOK()) //r
		{
			sideDirection = "R";		
			if(!moveToPlatoUp)
			{	
			Vector3 localPos = girlModels.transform.localPosition;
			// A factor of deltaTime*5 at 60 fps closes about 8% of the remaining height gap each
			// frame.
			localPos.y = Mathf.Lerp(localPos.y, -1.0f, Time.deltaTime * 5);
			girlModels.transform.localPosition = localPos;
			}
			else
			{
			Vector3 localPos = girlModels.transform.localPosition;
			localPos.y = Mathf.Lerp(localPos.y, -1.2f, Time.deltaTime * 5);
			girlModels.transform.localPosition = localPos;
			}
			Vector3 fd = girlModels.transform.forward;
			RaycastHit hit = new RaycastHit();
			
		
			Debug.DrawRay(girlModels.transform.position + new Vector3(0,0.5f,0), fd * 100, Color.red);
			// A ray from half a unit above the model along its facing; the character moves only
			// when nothing is hit or the first hit is farther than 0.5.
			if(Physics.Raycast(girlModels.transform.position + new Vector3(0,0.5f,0), fd, out hit) && !ignoreRayCastOn)
			{
				if(hit.distance > 0.5f)
				{
					// Direction comes from the player's transform, while the model's facing is
					// only used for the wall check.
					movement = transform.right * forwardSpeed;	
				}
			}
			else
			{
				movement = transform.right * forwardSpeed;	
			}
			
			girlModels.animation.CrossFade("run");
			
			fxStep.particleEmitter.emit = true;
			
			lastMoveTime = Time.time;
		}
		
		else if(moveTouchPadL.IsFingerDown() && OtheOK()) //l
		{
			sideDirection = "L";
				if(!moveToPlatoUp)
				{	
				Vector3 localPos = girlModels.transform.localPosition;
				localPos.y = Mathf.Lerp(localPos.y, -1.0f, Time.deltaTime * 5);
				girlModels.transform.localPosition = localPos;
				}
				else
				{
				Vector3 localPos = girlModels.transform.localPosition;
				localPos.y = Mathf.Lerp(localPos.y, -1.2f, Time.deltaTime * 5);
				girlModels.transform.localPosition = localPos;
				}
				
			Vector3 fd = girlModels.transform.forward;
			RaycastHit hit;
			Debug.DrawRay(girlModels.transform.position + new Vector3(0,0.5f,0), fd * 100, Color.red);
			if(Physics.Raycast(girlModels.transform.position + new Vector3(0,0.5f,0), fd, out hit) && !ignoreRayCastOn)
			{
				if(hit.distance > 0.5f)
				{
					movement = transform.right * -forwardSpeed;	
				}
			}
			else
			{
				movement = transform.right * -forwardSpeed;	
			}
			
			girlModels.animation.CrossFade("run");
			
			fxStep.particleEmitter.emit = true;
			
			lastMoveTime = Time.time;
		}
		else if(OtheOK())
		{
			fxStep.particleEmitter.emit = false;
			
			if(Time.time - lastMoveTime < 25f)
			{
			girlModels.animation.CrossFade("idle");
			}
			else
			{
				if(sideDirection == "R")
				{
				girlModels.animation.CrossFade("view",1.0f);
				}
				if(sideDirection == "L")
				{
				girlModels.animation.CrossFade("dance",1.0f);
				}
			}
		}
		//jamp sound logic
		if(!jumpTouchPad.IsFingerDown())
		{
			jsound = true;
		}
		if(character.isGrounded)
		{
			bool jump = false; 
			var jCanvas = jumpTouchPad;
			//play anim idle
			if(!jCanvas.IsFingerDown() && character.isGrounded)
			{
				if(!canJump && !GameObject.Find("girlJamp").audio.isPlaying)
				{
					GameObject.Find("girlJamp").audio.clip = Resources.Load("Audio/g_run/Pr_014A") as AudioClip;
					GameObject.Find("girlJamp").audio.pitch = UnityEngine.Random.Range(1.0f, 1.1f);
					GameObject.Find("girlJamp").audio.volume = 0.2f;
					GameObject.Find("girlJamp").audio.Play();
				}
			canJump = true;
			}
			
			// A jump needs canJump, the static endComics flag set, the pad down, and
			// pushButtonPoss, endLevelTrgr and startEnd all false.
			if(canJump && game_level_start_camera.endComics && jCanvas.IsFingerDown() && !pushButtonPoss && !endLevelTrgr && !game_level_endGameTriger.startEnd)
			{
				
				// Clip and pitch are reassigned every frame the pad is held, but Play runs only
				// when nothing is playing and jsound is set.
				GameObject.Find("girlJamp").audio.clip = Resources.Load("Audio/clim_up2") as AudioClip;
				GameObject.Find("girlJamp").audio.pitch = UnityEngine.Random.Range(1.0f, 1.1f);
				GameObject.Find("girlJamp").audio.volume = 0.2f;
				
				if(!GameObject.Find("girlJamp").audio.isPlaying && jsound)
				{
					GameObject.Find("girlJamp").audio.Play();
					jsound = false;
				}
			
				if(!jampFTriger && !jampUTriger)
				{
					game_menu_sound_system.oldNum = 0;
					jump = true;
					canJump = false;
					lastMoveTime = Time.time;
				}
				
				
				
			}
			
			if(jump)
			{
				
				velocity.y = jumpSpeed;
			}
		}
		else
		{
			
			// The -2 is applied per frame, not scaled by time: a jump starting at 10 reaches the
			// -4 floor after 7 airborne frames.
			if(!jampFOn && !jampUOn)
			{
			// apply some gravity while in the air
			velocity.y += -2f;
			}
			movement.x *= inAirMultiplier;
		}
		
		// clamp fall speed
		velocity.y = Mathf.Clamp(velocity.y, -4f, 15);
		
		// add velocity over time
		movement += velocity; 
		
		// add gravity
		Vector3 grav = Physics.gravity;
		// Assuming the default gravity of -9.81, this adds a steady -3.81 per second, so the
		// fastest fall is -7.81 per second.
		grav.y += 6;
		movement += grav;
		
		movement *= Time.deltaTime;
		
		// lifts logic
		
		if(elevatorSide == "r")
		{
			// The elevator moves the transform directly, so it applies even while Move is skipped.
			transform.Translate(Time.deltaTime * 3.0f, 0, 0);	
		}
		if(elevatorSide == "l")
		{
			transform.Translate(-Time.deltaTime * 3.0f, 0, 0);	
		}
		
		
		// Scripted jumps set transform.position themselves, so Move is skipped and isGrounded
		// keeps its last value.
		if(!jampFOn && !jampUOn)
		character.Move(movement); 
		
		if(character.isGrounded)
		{
			velocity = Vector3.zero;
			shadowGirlModels.renderer.enabled = true;
		}
		else
		{
			shadowGirlModels.renderer.enabled = false;
			// Only a player-started jump plays "jamp"; walking off an edge leaves canJump true.
			if(!canJump)
			{
			girlModels.animation.CrossFade("jamp");
			}
		}
	}
	
	
	/// <summary>
	/// Plays the jump sound and the "jamp" clip from its start. Then, each frame, it moves the body
	/// 4·deltaTime of the remaining way to endJampObj until jampFOn is cleared elsewhere. At 60 fps
	/// that is about 6.7% of the gap per step, so the body approaches the target without exactly
	/// landing on it.
	/// </summary>
	public virtual IEnumerator JampForward( GameObject endJampObj )
	{
	//jamp triger please
	jampFOn = true;
	
	GameObject.Find("girlJamp").audio.clip = Resources.Load("Audio/clim_up2") as AudioClip;
	GameObject.Find("girlJamp").audio.pitch = UnityEngine.Random.Range(1.0f, 1.1f);
	GameObject.Find("girlJamp").audio.volume = 0.2f;
	
	if(!GameObject.Find("girlJamp").audio.isPlaying)
	GameObject.Find("girlJamp").audio.Play();
	
	
	
	girlModels.animation["jamp"].time = 0;
	girlModels.animation.CrossFade("jamp");
			
			
			
			while(jampFOn)
			{
				
				// WaitForSeconds never resumes faster than once per frame, so this effectively
				// steps once per frame.
				yield return new WaitForSeconds(0.01f);
				transform.position = Vector3.Lerp(transform.position, endJampObj.transform.position, 4.0f * Time.deltaTime);
				
				
				
			}
			jampFOn = false;
			
		
		}// end jamp forward	

	
		/// <summary>
		/// Two-stage scripted jump. After a 0.3 s pause it chases endJampObj1 while "jumpU" plays,
		/// slowed to 0.7 speed. From 0.1 s before that clip ends, it chases endJampObj2 and
		/// crossfades to "jampEnd", then to "idle" once that clip passes 0.2 s. It keeps running
		/// until jampUOn is cleared elsewhere.
		/// </summary>
		public virtual IEnumerator JampUp( GameObject endJampObj1, GameObject endJampObj2 )
		{
	//jamp triger please
	jampUOn = true;
	// Latches that stop the return to stage one and to "jampEnd" once each stage is reached.
	bool jamp2Point = false;
	bool jamp2Point2 = false;
	
	girlModels.animation["jumpU"].time = 0;
	girlModels.animation["jumpU"].speed = 0.7f;
	girlModels.animation.CrossFade("jumpU");
	
			UnityEngine.Object.Instantiate (jumpFx, fxStep.transform.position , fxStep.transform.rotation);
	
			yield return new WaitForSeconds(0.3f);
			
		
			while(jampUOn)
			{
				
				yield return new WaitForSeconds(0.01f);
				if(girlModels.animation["jumpU"].time < girlModels.animation["jumpU"].length && !jamp2Point)
				{
				transform.position = Vector3.Lerp(transform.position, endJampObj1.transform.position, 4.0f * Time.deltaTime);
				}
				if(girlModels.animation["jumpU"].time >= girlModels.animation["jumpU"].length - 0.1f)
				{
					jamp2Point = true;
					if(girlModels.animation["jampEnd"].time <= 0.2f && !jamp2Point2)
					{
					girlModels.animation.CrossFade("jampEnd");
					}
					if(girlModels.animation["jampEnd"].time >= 0.2f)
					{
						jamp2Point2 = true;
						girlModels.animation.CrossFade("idle");
					}
					
				transform.position = Vector3.Lerp(transform.position, endJampObj2.transform.position, 4.0f * Time.deltaTime);	
				}				
				
			}
			jampUOn = false;
			
		
		}// end jamp up	
		
		
		// start start pushButton
		public virtual IEnumerator PushButton()
		{
			while(pushButtonOn)
			{
				
				yield return new WaitForSeconds(0.01f);
				if(sideDirection == "R")
				{			
				girlModels.animation.CrossFade("push");
				if(girlModels.animation["push"].time >= girlModels.animation["push"].length)
				{
					pushButtonOn = false;
					girlModels.animation.CrossFade("idle");
				}
				}
				if(sideDirection == "L")
				{			
				girlModels.animation.CrossFade("push_l");
				if(girlModels.animation["push_l"].time >= girlModels.animation["push_l"].length)
				{
					pushButtonOn = false;
					girlModels.animation.CrossFade("idle");
				}
				}
			}
			
		}// end end pushButton
		
		
		/// <summary>
		/// Gate for pad input and the idle animations: false while any scripted action runs, before
		/// gameStart, or while any of the listed static flags or Camera2 blocks play.
		/// </summary>
		public virtual bool OtheOK()
	{
	return(!jampFOn && !jampUOn && !pushButtonOn && game_level_start_camera.gameStart && !game_gui_pauseMenu.moveDown && !game_gui_camera_move_beck.camBec && !endLevelThe && !game_level_start_camera.Camera2.active);
	}
	
	
	// start player rotation
		public virtual void RotatePlayer( string side,  string becSide)
	{
		if(side == "Right")
		{
			if(girlModels.transform.localEulerAngles.y > 90)
			 {
				Vector3 angles = girlModels.transform.localEulerAngles;
				angles.y -=  Time.deltaTime * 700;
				girlModels.transform.localEulerAngles = angles;
			 }
		}
		
		if(side == "Right")
		{
		 if(girlModels.transform.localEulerAngles.y <= 90)
			 {
				Vector3 angles = girlModels.transform.localEulerAngles;
				angles.y = 90;
				girlModels.transform.localEulerAngles = angles;
			}
		}
		
			if(side == "Left")
		{
			if(girlModels.transform.localEulerAngles.y < 270 )
			 {
				Vector3 angles = girlModels.transform.localEulerAngles;
				angles.y +=  Time.deltaTime * 700;
				girlModels.transform.localEulerAngles = angles;
			 }
		}
		
		if(side == "Left")
		{
		if(girlModels.transform.localEulerAngles.y >= 270)
			 {
				Vector3 angles = girlModels.transform.localEulerAngles;
				angles.y = 270;
				girlModels.transform.localEulerAngles = angles;
			}
		}
		
	}// end player rotation
}
