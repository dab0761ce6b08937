/*
 * Turns the player toward one of two target rotations while inside the trigger: the right pad
 * steers toward target1 and the left pad toward target2. The last choice is remembered in sideLine
 * for the snap on exit.
 */
using System;
using UnityEngine;

[Serializable]
public class game_level_round_triger : MonoBehaviour
{
    public SidescrollControl playerStatuse;
    public GameObject playerObject;
    public GameObject target1;
    public GameObject target2;
    private string sideLine;
    
    public game_level_round_triger()
    {
    }
    
    public virtual void Start()
    {
        renderer.enabled = false;
        playerStatuse = (SidescrollControl) GameObject.Find("Player").GetComponent("SidescrollControl");
        playerObject = GameObject.Find("Player");
    }
    
    public virtual void OnTriggerStay(Collider coll)
    {
        // Right takes precedence when both pads are held. The Slerp factor of deltaTime times 5
        // closes about 8% of the remaining angle per frame at 60 fps, so the turn eases out and
        // never quite finishes.
        if (coll.tag == "Player") if (playerStatuse.moveTouchPadR.IsFingerDown()) {
            playerObject.transform.rotation = Quaternion.Slerp(playerObject.transform.rotation, target1.transform.rotation, Time.deltaTime * 5f);
            sideLine = "R";
        } else if (playerStatuse.moveTouchPadL.IsFingerDown()) {
            playerObject.transform.rotation = Quaternion.Slerp(playerObject.transform.rotation, target2.transform.rotation, Time.deltaTime * 5f);
            sideLine = "L";
        }
    }
    
    public virtual void OnTriggerExit(Collider coll)
    {
        if (coll.tag == "Player") {
            // Snaps to the target chosen on this visit so no partial turn remains; with no input
            // inside, nothing changes.
            if (sideLine == "R") playerObject.transform.rotation = target1.transform.rotation;
            if (sideLine == "L") playerObject.transform.rotation = target2.transform.rotation;
            sideLine = null;
        }
    }
    
    public virtual void Update()
    {
    }
}
