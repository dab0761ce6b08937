using UnityEngine;

// this script to a jump zone (a trigger): in it the jump pad carries the player to the zone's marks.
[System.Serializable]
public class game_level_jamp_system : MonoBehaviour
{
	public bool enableJS = true;
	// "forward" jumps to target1; "up" jumps to target1 and then to target2.
	public string jampType = "forward";
	public GameObject target1;
	public GameObject target2;

	public SidescrollControl playerStatuse;
	public GameObject playerObject;
	// Set while a jump this zone started is running.
	private bool jampStarted;

	public void Start () {
		gameObject.layer = 2;
		if (renderer) renderer.enabled = false;
		playerStatuse = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
		playerObject = GameObject.Find("Player");
	}

	public void OnTriggerEnter (Collider coll) {
		OnTriggerStay(coll);
	}

	/// <summary>
	/// The trigger flag holds back the normal jump. A jump starts once per press: canJump is false
	/// from the start until the pad is let go on the ground.
	/// </summary>
	public void OnTriggerStay (Collider coll) {
		if (coll.tag != "Player") return;
		if (!enableJS) {
			SetTriger(false);
			return;
		}
		SetTriger(true);
		if (playerStatuse.jumpTouchPad.IsFingerDown() && playerStatuse.character.isGrounded && SidescrollControl.canJump && !playerStatuse.jampFOn && !playerStatuse.jampUOn) {
			SidescrollControl.canJump = false;
			jampStarted = true;
			if (jampType == "up")
				playerStatuse.StartCoroutine(playerStatuse.JampUp(target1, target2));
			else
				playerStatuse.StartCoroutine(playerStatuse.JampForward(target1));
		}
	}

	public void OnTriggerExit (Collider coll) {
		if (coll.tag == "Player") SetTriger(false);
	}

	/// <summary>
	/// The jump coroutines run until their flag is cleared, so the jump ends here once the player is
	/// near the zone's last mark: she is set on the mark and normal control returns.
	/// </summary>
	public void Update () {
		if (!jampStarted) return;
		GameObject lastTarget = (jampType == "up") ? target2 : target1;
		if (Vector3.Distance(playerObject.transform.position, lastTarget.transform.position) < 0.2f) {
			playerObject.transform.position = lastTarget.transform.position;
			playerStatuse.jampFOn = false;
			playerStatuse.jampUOn = false;
		}
		if (!playerStatuse.jampFOn && !playerStatuse.jampUOn) jampStarted = false;
	}

	void SetTriger (bool on) {
		if (jampType == "up") playerStatuse.jampUTriger = on;
		else playerStatuse.jampFTriger = on;
	}
}
