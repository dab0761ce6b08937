/*
 * Acts as a hidden push button that toggles game_level_melnicaDoorSystem.rotBox, which swings the
 * door and switches its jump systems. While the player stands in the trigger the right touch pad
 * shows the action button. A jump-pad press while grounded plays the press animation and a sound
 * and flips rotBox, with a 1.5 s lockout before the next press.
 */
using System;
using UnityEngine;

[Serializable]
public class game_level_melnica_buttonTrr : MonoBehaviour
{
    public GameObject rotDoor;
    public game_level_melnicaDoorSystem rotDoorScr;
    public SidescrollControl playerStatuse;
    public GameObject playerObject;
    public GameObject joSet;
    private bool presed;
    
    public game_level_melnica_buttonTrr()
    {
    }
    
    public virtual System.Collections.IEnumerator Start()
    {
        // Layer 2 is Unity's built-in Ignore Raycast layer, so raycasts pass through this trigger.
        gameObject.layer = 2;
        renderer.enabled = false;
        playerStatuse = (SidescrollControl) GameObject.Find("Player").GetComponent("SidescrollControl");
        playerObject = GameObject.Find("Player");
        // The touch pad and the door script are looked up only after half a second, so the trigger
        // callbacks that use them depend on this wait having finished.
        yield return new WaitForSeconds(0.5f);
        joSet = GameObject.Find("RightTouchPad");
        rotDoorScr = (game_level_melnicaDoorSystem) rotDoor.GetComponent("game_level_melnicaDoorSystem");
    }
    
    public virtual void OnTriggerEnter( Collider coll )
    {
        if (coll.tag == "Player") playerStatuse.pushButtonPoss = true;
    }
    
    public virtual System.Collections.IEnumerator OnTriggerStay( Collider coll )
    {
        if (coll.tag == "Player") {
            joSet.guiTexture.texture = (Texture) Resources.Load("GUI/button_action_png");
            if (playerStatuse.jumpTouchPad.IsFingerDown() && playerStatuse.character.isGrounded && !presed) {
                presed = true;
                playerStatuse.pushButtonOn = true;
                playerStatuse.StartCoroutine_Auto(playerStatuse.PushButton());
                game_menu_sound_system.PlaySound(8);
                if (rotDoorScr.rotBox) {
                    rotDoorScr.rotBox = false;
                } else {
                    rotDoorScr.rotBox = true;
                }
                yield return new WaitForSeconds(1.5f);
                presed = false;
            }
        }
    }
    
    public virtual void OnTriggerExit( Collider coll )
    {
        if (coll.tag == "Player") {
            playerStatuse.pushButtonPoss = false;
            joSet.guiTexture.texture = (Texture) Resources.Load("GUI/button_jump_png");
        }
    }
    
    public virtual void Update()
    {
    }
}
