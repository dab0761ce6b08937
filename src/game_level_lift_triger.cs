/*
 * Lets the player ride a lift: on entering this trigger the player's transform is parented to the
 * platform so it moves with it, and the right touch pad shows the action button. A jump-pad press
 * while inside starts the lift through its lift-system script. Leaving restores the jump button
 * and reparents the player under the scroller root. Start must run first, since it looks up the
 * player, the touch pad, the root and the lift script.
 */
using System;
using UnityEngine;

[Serializable]
public class game_level_lift_triger : MonoBehaviour
{
    public SidescrollControl playerStatuse;
    public GameObject playerObject;
    public GameObject platform;
    public game_level_lift_system platformScript;
    public GameObject joSet;
    public GameObject liftSystem;
    public GameObject playerMain;
    
    public game_level_lift_triger()
    {
    }
    
    public virtual void Start()
    {
        playerStatuse = (SidescrollControl) GameObject.Find("Player").GetComponent("SidescrollControl");
        playerObject = GameObject.Find("Player");
        platformScript = (game_level_lift_system) liftSystem.GetComponent("game_level_lift_system");
        joSet = GameObject.Find("RightTouchPad");
        playerMain = GameObject.Find("2D Side Scroller");
    }
    
    public virtual void OnTriggerEnter( Collider coll )
    {
        if (coll.tag == "Player") {
            playerObject.transform.parent = platform.transform;
            playerStatuse.pushButtonPoss = true;
            joSet.guiTexture.texture = (Texture) Resources.Load("GUI/button_action_png");
        }
    }
    
    public virtual void OnTriggerStay( Collider coll )
    {
        // The lift is only started when it isn't already moving, so holding the pad inside the
        // trigger doesn't keep re-setting the flags.
        if (coll.tag == "Player") if (!platformScript.liftMoveOn && playerStatuse.jumpTouchPad.IsFingerDown()) {
            playerStatuse.pushButtonOn = true;
            platformScript.liftMoveOn = true;
        }
    }
    
    public virtual void OnTriggerExit( Collider coll )
    {
        if (coll.tag == "Player") {
            joSet.guiTexture.texture = (Texture) Resources.Load("GUI/button_jump_png");
            playerStatuse.pushButtonPoss = false;
            playerObject.transform.parent = playerMain.transform;
        }
    }
    
    public virtual void Update()
    {
    }
}
