/*
 * Swings an object and a linked button between two angles according to rotBox: when it is false rX
 * climbs toward 89.5 at 100 degrees a second, and when it is true rX falls toward 0, with rbZ
 * moving by the same amounts. Each frame the two jump systems are enabled only while rotBox is
 * true, and the angles are written to both transforms.
 */
using System;
using UnityEngine;

[Serializable]
public class game_level_melnicaDoorSystem : MonoBehaviour
{
    public float rX;
    public int rY;
    public int rZ;
    public bool rotBox;
    public GameObject rottButton;
    public float rbX;
    public int rbY;
    public float rbZ;
    public GameObject jampSys_1;
    public game_level_jamp_system jampSystemScr_1;
    public GameObject jampSys_2;
    public game_level_jamp_system jampSystemScr_2;
    
    public game_level_melnicaDoorSystem()
    {
    }
    
    public virtual void Start()
    {
        jampSystemScr_1 = (game_level_jamp_system) jampSys_1.GetComponent("game_level_jamp_system");
        jampSystemScr_2 = (game_level_jamp_system) jampSys_2.GetComponent("game_level_jamp_system");
    }
    
    public virtual void Update()
    {
        if (!rotBox && !(rX >= 89.5f)) {
            rX += 100f * Time.deltaTime;
            rbZ += 100f * Time.deltaTime;
        } else if (!rotBox && !(rX <= 89.5f)) rX = 89.5f;
        if (rotBox && !(rX <= 0)) {
            rX -= 100f * Time.deltaTime;
            rbZ -= 100f * Time.deltaTime;
        } else if (rotBox && !(rX >= 0)) rX = 0f;
        if (rotBox) {
            jampSystemScr_1.enableJS = true;
            jampSystemScr_2.enableJS = true;
        } else {
            jampSystemScr_1.enableJS = false;
            jampSystemScr_2.enableJS = false;
        }
        transform.rotation = Quaternion.Euler(transform.rotation.x + rX, transform.rotation.y + rY, transform.rotation.z + rZ);
        rottButton.transform.rotation = Quaternion.Euler(rottButton.transform.rotation.x + rbX, rottButton.transform.rotation.y + rbY, rottButton.transform.rotation.z + rbZ);
    }
}
