/*
 * Marks a zone where the player may move up onto a platform: moveToPlatoUp is set while the
 * player's sideDirection equals upSide, and it is cleared otherwise or on exit. While the player
 * is inside, the shadow model's renderer is kept disabled.
 */
using System;
using UnityEngine;

[Serializable]
public class game_level_rotDoorSystem_trr : MonoBehaviour
{
    public string upSide;
    public bool inTrr;
    public SidescrollControl playerStatuse;
    public GameObject playerObject;
    
    public game_level_rotDoorSystem_trr()
    {
        upSide = "L";
    }
    
    public virtual void Start()
    {
        gameObject.layer = 2;
        playerStatuse = (SidescrollControl) GameObject.Find("Player").GetComponent("SidescrollControl");
        playerObject = GameObject.Find("Player");
    }
    
    public virtual void OnTriggerStay( Collider coll )
    {
        if (coll.tag == "Player") {
            inTrr = true;
            if (upSide == playerStatuse.sideDirection) {
                playerStatuse.moveToPlatoUp = true;
            } else {
                playerStatuse.moveToPlatoUp = false;
            }
            playerStatuse.shadowGirlModels.renderer.enabled = false;
        }
    }
    
    public virtual void OnTriggerExit( Collider coll )
    {
        if (coll.tag == "Player") {
            playerStatuse.moveToPlatoUp = false;
            inTrr = false;
        }
    }
    
    /// <summary>
    /// LateUpdate runs after every Update, so this hide wins over anything that re-enables the
    /// renderer during the frame.
    /// </summary>
    public virtual void LateUpdate()
    {
        if (inTrr) playerStatuse.shadowGirlModels.renderer.enabled = false;
    }
}
