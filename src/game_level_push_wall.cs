/*
 * Works as a pressure plate: while the player is inside the trigger, the plate sits 0.05 below its
 * starting local height and the linked code wall's wMove flag is set every frame. Leaving restores
 * the height but does not clear wMove.
 */
using System;
using UnityEngine;

[Serializable]
public class game_level_push_wall : MonoBehaviour
{
    public GameObject platform;
    public float platformStartPossY;
    public GameObject doorAtack;
    public game_level_codeWall doorAtackScr;
    
    public game_level_push_wall()
    {
    }
    
    public virtual void Start()
    {
        // Stored once, so that both pressing and releasing use the same reference height instead
        // of sinking further each frame.
        platformStartPossY = platform.transform.localPosition.y;
        doorAtackScr = (game_level_codeWall) doorAtack.GetComponent("game_level_codeWall");
    }
    
    public virtual void OnTriggerStay(Collider coll)
    {
        if (coll.tag == "Player") {
            doorAtackScr.wMove = true;
            Vector3 platformPosition = platform.transform.localPosition;
            platformPosition.y = platformStartPossY - 0.05f;
            platform.transform.localPosition = platformPosition;
        }
    }
    
    public virtual void OnTriggerExit(Collider coll)
    {
        if (coll.tag == "Player") {
            Vector3 platformPosition = platform.transform.localPosition;
            platformPosition.y = platformStartPossY;
            platform.transform.localPosition = platformPosition;
        }
    }
    
    public virtual void Update()
    {
    }
}
