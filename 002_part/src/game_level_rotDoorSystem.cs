using System;
using Boo.Lang;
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
        if ((!rotBox && !(rZ >= 26f))) {
            rZ += 50f * Time.deltaTime;
            rbZ += 50f * Time.deltaTime;
            trgScript.upSide = "R";
        } else if ((!rotBox && !(rZ <= 26f))) rZ = 26f;
        if ((rotBox && !(rZ <= -26f))) {
            rZ -= 50f * Time.deltaTime;
            rbZ -= 50f * Time.deltaTime;
            trgScript.upSide = "L";
        } else if ((rotBox && !(rZ >= -26f))) rZ = -26f;
        // The base values are quaternion components, not angles, so the angle comes almost
        // entirely from rX, rY and rZ.
        transform.rotation = Quaternion.Euler(transform.rotation.x + rX, transform.rotation.y + rY, transform.rotation.z + rZ);
        rottButton.transform.rotation = Quaternion.Euler(rottButton.transform.rotation.x + rbX, rottButton.transform.rotation.y + rbY, rottButton.transform.rotation.z + rbZ);
    }
}
