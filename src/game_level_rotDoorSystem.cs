/*
 * Tilts this object around z toward one of two limits picked by rotBox, which the button script
 * flips on each press. A second object's rbZ moves in step, and the trigger script is told which
 * side is raised. Start must fetch that trigger script before Update writes to it.
 */
using System;
using UnityEngine;

[Serializable]
public class game_level_rotDoorSystem : MonoBehaviour
{
    public float rX;
    public int rY;
    public float rZ;
    public bool rotBox;
    public GameObject trgrObject;
    public game_level_rotDoorSystem_trr trgScript;
    public GameObject rottButton;
    public float rbX;
    public int rbY;
    public float rbZ;
    
    public game_level_rotDoorSystem()
    {
    }
    
    public virtual void Start()
    {
        trgScript = (game_level_rotDoorSystem_trr) trgrObject.GetComponent("game_level_rotDoorSystem_trr");
    }
    
    public virtual void Update()
    {
        // Tilts between +26 and -26 degrees at 50 degrees per second, telling the trigger which
        // side is raised while moving.
        if (!rotBox && !(rZ >= 26f)) {
            rZ += 50f * Time.deltaTime;
            rbZ += 50f * Time.deltaTime;
            trgScript.upSide = "R";
        } else if (!rotBox && !(rZ <= 26f)) { rbZ -= rZ - 26f; rZ = 26f; }
        if (rotBox && !(rZ <= -26f)) {
            rZ -= 50f * Time.deltaTime;
            rbZ -= 50f * Time.deltaTime;
            trgScript.upSide = "L";
        } else if (rotBox && !(rZ >= -26f)) { rbZ -= rZ + 26f; rZ = -26f; }
        transform.rotation = Quaternion.Euler(rX, rY, rZ);
        rottButton.transform.rotation = Quaternion.Euler(rbX, rbY, rbZ);
    }
}
