/*
 * Shows an icon whose visibility follows a saved PlayerPrefs flag: it stays hidden at alpha 0
 * until the flag named by cname is 1, spins about its Y axis every frame, and fades in with a
 * sound once SetOn is called.
 */
using System;

[Serializable]
public class game_menu_centerBonus : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        showIt = false;
        // A saved 1 shows the icon at once on later loads; any other value hides it, including a
        // missing key, which GetInt reads as 0.
        if (UnityEngine.PlayerPrefs.GetInt(cname) == 1)
        {
            UnityEngine.Color currentPanelColor = renderer.material.color;
            currentPanelColor.a = 1f;
            renderer.material.color = currentPanelColor;
        }
        else
        {
            UnityEngine.Color currentPanelColor2 = renderer.material.color;
            currentPanelColor2.a = 0f;
            renderer.material.color = currentPanelColor2;
        }
    }
    
    public virtual void Update()
    {
        transform.Rotate(0, 1, 0);
        if (showIt)
        {
            UnityEngine.Color currentPanelColor = renderer.material.color;
            // Adds 5 alpha per second, so a hidden icon reaches alpha 1 after about 0.2 s.
            currentPanelColor.a += UnityEngine.Time.deltaTime * 5;
            renderer.material.color = currentPanelColor;
        }
    }
    
    public virtual void SetOn()
    {
        // The flag is saved first so that Start shows the icon right away on the next load.
        UnityEngine.PlayerPrefs.SetInt(cname, 1);
        showIt = true;
        audio.clip = PushSound;
        audio.Play();
        UnityEngine.Debug.Log("SetOn");
    }
    
    public virtual void Main()
    {
    }

    public string cname;
    
    public bool showIt;
    
    public UnityEngine.AudioClip PushSound;
}
