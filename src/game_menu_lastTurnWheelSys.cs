/*
 * Plays a one-time reveal in which three wheels turn in sequence to a 30 degree X angle. It then
 * saves the PlayerPrefs flag named epName and calls SetOn on the game_menu_centerBonus of
 * centrIcon. While the reveal is pending after isComplite is set, it loops its audio and sets
 * game_menu_touch.stopTouch to block touch. Once the flag is above 0, viewed holds the wheels at
 * 30 degrees on every later frame and load.
 */
using System;

[Serializable]
public class game_menu_lastTurnWheelSys : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        if (!UnityEngine.PlayerPrefs.HasKey(epName))
            UnityEngine.PlayerPrefs.SetInt(epName, 0);
        if (UnityEngine.PlayerPrefs.GetInt(epName) > 0)
            viewed = true;
        audio.volume = 0.4f;
        // The component is looked up by type name, so centrIcon must carry a game_menu_centerBonus
        // for SetOn to be reached.
        centerScript = centrIcon.GetComponent("game_menu_centerBonus") as game_menu_centerBonus;
    }
    
    public virtual void Update()
    {
        // The flag is checked every frame, so the value written below sets viewed on the next
        // frame. That stops the audio, frees touch and keeps SetOn from being called again.
        if (UnityEngine.PlayerPrefs.GetInt(epName) > 0)
            viewed = true;
        if (isComplite && !viewed)
        {
            // Play is called only when the source is idle, so the loop isn't restarted every
            // frame.
            if (!audio.isPlaying)
                audio.Play();
            game_menu_touch.stopTouch = true;
        }
        else
        {
            audio.Stop();
            game_menu_touch.stopTouch = false;
        }
        // Wheel 1 turns up to 30 degrees at 50 degrees per second, taking about 0.6 s from 0.
        // Wheel 2 then turns down from above 30, and wheel 3 turns up again; each waits for the
        // previous wheel's Complit flag.
        if (!viewed)
        {
            if (!(w1rX >= 30f) && isComplite)
                w1rX += 50f * UnityEngine.Time.deltaTime;
            if (!(w1rX <= 30f) && isComplite)
                wheel1Complit = true;
            if (!(w2rX <= 30f) && isComplite && wheel1Complit)
                w2rX -= 50f * UnityEngine.Time.deltaTime;
            if (!(w2rX >= 30f) && isComplite && wheel1Complit)
                wheel2Complit = true;
            if (!(w3rX >= 30f) && isComplite && wheel1Complit && wheel2Complit)
                w3rX += 50f * UnityEngine.Time.deltaTime;
            if (!(w3rX <= 30f) && isComplite && wheel1Complit && wheel2Complit)
            {
                UnityEngine.PlayerPrefs.SetInt(epName, 1);
                centerScript.SetOn();
            }
            // X comes from the animated fields, while Y and Z keep their inspector values.
            wheel1.transform.rotation = UnityEngine.Quaternion.Euler(w1rX, w1rY, w1rZ);
            wheel2.transform.rotation = UnityEngine.Quaternion.Euler(w2rX, w2rY, w2rZ);
            wheel3.transform.rotation = UnityEngine.Quaternion.Euler(w3rX, w3rY, w3rZ);
        }
        else
        {
            wheel1.transform.rotation = UnityEngine.Quaternion.Euler(30f, w1rY, w1rZ);
            wheel2.transform.rotation = UnityEngine.Quaternion.Euler(30f, w2rY, w2rZ);
            wheel3.transform.rotation = UnityEngine.Quaternion.Euler(30f, w3rY, w3rZ);
        }
    }
    
    public virtual void Main()
    {
    }

    public UnityEngine.GameObject wheel1;
    
    public float w1rX;
    
    public float w1rY;
    
    public float w1rZ;
    
    public bool wheel1Complit;
    
    public UnityEngine.GameObject wheel2;
    
    public float w2rX;
    
    public float w2rY;
    
    public float w2rZ;
    
    public bool wheel2Complit;
    
    public UnityEngine.GameObject wheel3;
    
    public float w3rX;
    
    public float w3rY;
    
    public float w3rZ;
    
    public bool allComplit;
    
    public bool isComplite;
    
    public string epName;
    
    public bool viewed;
    
    public UnityEngine.GameObject centrIcon;
    
    public game_menu_centerBonus centerScript;
}
