using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Boo.Lang;

/// <summary>
/// Global menu sound player reached through static PlaySound. It needs one instance whose Start has
/// set tAudio before any call.
/// </summary>
[Serializable]
public class game_menu_sound_system : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        audio.volume = (float)0.6;
        // The static source is shared by all callers, so a new sound cuts off the one playing.
        tAudio = ((UnityEngine.AudioSource)(GetComponent(typeof(UnityEngine.AudioSource))));
        pressButtonSound = ((UnityEngine.AudioClip)(UnityEngine.Resources.Load("Audio/buttonPress")));
    }
    
    /// <summary>
    /// Ids 2, 3 and 6 play only when they differ from the last id played, which stops per-frame
    /// callers from retriggering. Any other id always plays, and unknown ids do nothing.
    /// </summary>
    public static void PlaySound(int num)
    {
        if (num == 1)
        {
            tAudio.clip = ((UnityEngine.AudioClip)(UnityEngine.Resources.Load("Audio/stormwispgo01")));
            tAudio.volume = (float)0.2;
            tAudio.Play();
            oldNum = num;
        }
        if (num == 2 && (oldNum != num))
        {
            tAudio.clip = ((UnityEngine.AudioClip)(UnityEngine.Resources.Load("Audio/panel_up")));
            tAudio.volume = (float)1;
            tAudio.Play();
            oldNum = num;
        }
        if (num == 3 && (oldNum != num))
        {
            tAudio.clip = ((UnityEngine.AudioClip)(UnityEngine.Resources.Load("Audio/panel_up")));
            tAudio.volume = (float)1;
            tAudio.Play();
            oldNum = num;
        }
        if (num == 4)
        {
            tAudio.clip = ((UnityEngine.AudioClip)(UnityEngine.Resources.Load("Audio/almazePicap")));
            tAudio.volume = (float)0.3;
            tAudio.Play();
            oldNum = num;
        }
        if (num == 5)
        {
            tAudio.clip = ((UnityEngine.AudioClip)(UnityEngine.Resources.Load("Audio/moneydrop")));
            tAudio.volume = (float)0.1;
            tAudio.Play();
            oldNum = num;
        }
        if (num == 6 && (oldNum != num))
        {
            tAudio.clip = ((UnityEngine.AudioClip)(UnityEngine.Resources.Load("Audio/back_jm2")));
            tAudio.volume = (float)0.1;
            tAudio.Play();
            oldNum = num;
        }
        if (num == 7)
        {
            tAudio.clip = pressButtonSound;
            tAudio.volume = (float)0.5;
            tAudio.Play();
            oldNum = num;
        }
        if (num == 8)
        {
            tAudio.clip = ((UnityEngine.AudioClip)(UnityEngine.Resources.Load("Audio/portcullisdoorslide")));
            tAudio.volume = (float)0.2;
            tAudio.Play();
            oldNum = num;
        }
        if (num == 9)
        {
            tAudio.clip = ((UnityEngine.AudioClip)(UnityEngine.Resources.Load("Audio/wdchestornateopen")));
            tAudio.volume = (float)0.2;
            tAudio.Play();
            oldNum = num;
        }
        if (num == 10)
        {
            tAudio.clip = ((UnityEngine.AudioClip)(UnityEngine.Resources.Load("Audio/bigwoodendoorsactivate")));
            tAudio.volume = (float)0.2;
            tAudio.Play();
            oldNum = num;
        }
        if (num == 11)
        {
            tAudio.clip = ((UnityEngine.AudioClip)(UnityEngine.Resources.Load("Audio/moneysell")));
            tAudio.volume = (float)0.2;
            tAudio.Play();
            oldNum = num;
        }
        if (num == 12)
        {
            tAudio.clip = ((UnityEngine.AudioClip)(UnityEngine.Resources.Load("Audio/wallPushlong")));
            tAudio.volume = (float)0.2;
            tAudio.Play();
            oldNum = num;
        }
    }
    
    public virtual void Main()
    {
    }

    public static UnityEngine.AudioSource tAudio;
    
    public static UnityEngine.AudioClip pressButtonSound;
    
    /// <summary>
    /// Starts at 1 so the first panel sound (2 or 3) always plays.
    /// </summary>
    public static int oldNum = 1;
}
