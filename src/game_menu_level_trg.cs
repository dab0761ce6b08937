/*
 * Trigger volume that copies its side targets and trgId into the static fields of game_menu_touch
 * on enter and clears inTriggerOn on exit.
 */
using System;

[Serializable]
public class game_menu_level_trg : UnityEngine.MonoBehaviour
{
    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        // Any entering collider counts; there is no tag or layer check.
        game_menu_touch.inTriggerOn = true;
        game_menu_touch.sideRightTrg = rightTrg;
        game_menu_touch.sideLeftTrg = leftTrg;
        game_menu_touch.trgCamPosInt = trgId;
    }
    
    public virtual void OnTriggerExit()
    {
        game_menu_touch.inTriggerOn = false;
    }
    
    public virtual void Main()
    {
    }

    public UnityEngine.Transform leftTrg;
    
    public UnityEngine.Transform rightTrg;
    
    public int trgId;
}
