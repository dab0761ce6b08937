/*
 * Plays menu sound effects by numeric id through one AudioSource held in static fields, so any
 * script can call PlaySound without a reference. Start must run first to fill tAudio and the
 * button clip. Each id sets its own clip and volume. Ids 2, 3 and 6 are skipped when they match
 * the last id played, so game_menu_settings can call them every frame and each is heard once.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

[Serializable]
public class game_menu_sound_system : MonoBehaviour
{
    public virtual void Start()
    {
        // 0.6 is only the starting volume, since each PlaySound branch sets its own.
        audio.volume = 0.6f;
        tAudio = (AudioSource)GetComponent(typeof(AudioSource));
        pressButtonSound = (AudioClip)Resources.Load("Audio/buttonPress");
    }
    
    public static void PlaySound(int soundId)
    {
        // Each id replaces the clip on the one shared source, so a new sound cuts off whatever was
        // playing; ids outside 1 to 12 do nothing.
        if (soundId == 1)
        {
            tAudio.clip = (AudioClip)Resources.Load("Audio/stormwispgo01");
            tAudio.volume = 0.2f;
            tAudio.Play();
            oldNum = soundId;
        }
        if (soundId == 2 && oldNum != soundId)
        {
            // Ids 2 and 3 load the same clip but count as different ids, so reversing the panel's
            // direction plays it again.
            tAudio.clip = (AudioClip)Resources.Load("Audio/panel_up");
            tAudio.volume = 1f;
            tAudio.Play();
            oldNum = soundId;
        }
        if (soundId == 3 && oldNum != soundId)
        {
            tAudio.clip = (AudioClip)Resources.Load("Audio/panel_up");
            tAudio.volume = 1f;
            tAudio.Play();
            oldNum = soundId;
        }
        if (soundId == 4)
        {
            tAudio.clip = (AudioClip)Resources.Load("Audio/almazePicap");
            tAudio.volume = 0.3f;
            tAudio.Play();
            oldNum = soundId;
        }
        if (soundId == 5)
        {
            tAudio.clip = (AudioClip)Resources.Load("Audio/moneydrop");
            tAudio.volume = 0.1f;
            tAudio.Play();
            oldNum = soundId;
        }
        if (soundId == 6 && oldNum != soundId)
        {
            tAudio.clip = (AudioClip)Resources.Load("Audio/back_jm2");
            tAudio.volume = 0.1f;
            tAudio.Play();
            oldNum = soundId;
        }
        if (soundId == 7)
        {
            // Id 7 reuses the clip loaded in Start instead of loading one on each call.
            tAudio.clip = pressButtonSound;
            tAudio.volume = 0.5f;
            tAudio.Play();
            oldNum = soundId;
        }
        if (soundId == 8)
        {
            tAudio.clip = (AudioClip)Resources.Load("Audio/portcullisdoorslide");
            tAudio.volume = 0.2f;
            tAudio.Play();
            oldNum = soundId;
        }
        if (soundId == 9)
        {
            tAudio.clip = (AudioClip)Resources.Load("Audio/wdchestornateopen");
            tAudio.volume = 0.2f;
            tAudio.Play();
            oldNum = soundId;
        }
        if (soundId == 10)
        {
            tAudio.clip = (AudioClip)Resources.Load("Audio/bigwoodendoorsactivate");
            tAudio.volume = 0.2f;
            tAudio.Play();
            oldNum = soundId;
        }
        if (soundId == 11)
        {
            tAudio.clip = (AudioClip)Resources.Load("Audio/moneysell");
            tAudio.volume = 0.2f;
            tAudio.Play();
            oldNum = soundId;
        }
        if (soundId == 12)
        {
            tAudio.clip = (AudioClip)Resources.Load("Audio/wallPushlong");
            tAudio.volume = 0.2f;
            tAudio.Play();
            oldNum = soundId;
        }
    }
    
    public virtual void Main()
    {
    }

    public static AudioSource tAudio;
    
    public static AudioClip pressButtonSound;
    
    /// <summary>
    /// Starts at 1, so the first call with id 2, 3 or 6 plays.
    /// </summary>
    public static int oldNum = 1;
}
