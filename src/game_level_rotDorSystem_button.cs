/*
 * Hidden push button for game_level_rotDoorSystem with the same flow as the mill button: entering
 * marks a press as possible, and standing inside shows the action icon. A grounded jump-pad press
 * plays the press routine and sound and flips the door's rotBox. Leaving restores the jump icon.
 */
using System;
using UnityEngine;

[Serializable]
public class game_level_rotDorSystem_button : MonoBehaviour
{
    public GameObject rotDoor;
    public game_level_rotDoorSystem rotDoorScr;
    public SidescrollControl playerStatuse;
    public GameObject playerObject;
    public GameObject joSet;
    private bool presed;
    
    public game_level_rotDorSystem_button()
    {
    }
    
    public virtual System.Collections.IEnumerator Start()
    {
        gameObject.layer = 2;
        renderer.enabled = false;
        playerStatuse = (SidescrollControl) GameObject.Find("Player").GetComponent("SidescrollControl");
        playerObject = GameObject.Find("Player");
        yield return new WaitForSeconds(0.5f);
        joSet = GameObject.Find("RightTouchPad");
        rotDoorScr = (game_level_rotDoorSystem) rotDoor.GetComponent("game_level_rotDoorSystem");
    }
    
    public virtual void OnTriggerEnter( Collider coll )
    {
        if (coll.tag == "Player") playerStatuse.pushButtonPoss = true;
    }
    
    /// <summary>
    /// Unity runs an IEnumerator OnTriggerStay as a coroutine, so the wait below doesn't block.
    /// presed stays set for 1.5 s, and every later frame's call skips the press, which keeps one
    /// touch from toggling the door many times.
    /// </summary>
    public virtual System.Collections.IEnumerator OnTriggerStay( Collider coll )
    {
        if (coll.tag == "Player") {
            joSet.guiTexture.texture = (Texture) Resources.Load("GUI/button_action_png");
            if (playerStatuse.jumpTouchPad.IsFingerDown() && playerStatuse.character.isGrounded && !presed) {
                presed = true;
                playerStatuse.pushButtonOn = true;
                playerStatuse.StartCoroutine_Auto(playerStatuse.PushButton());
                game_menu_sound_system.PlaySound(8);
                // Flipping rather than setting means each press reverses the door, whatever state
                // it is in.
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
