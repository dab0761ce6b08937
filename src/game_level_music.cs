/*
 * Starts the level music, sets the global volume from the stored allVolume value, and plays the
 * music at 0.2 only when musicVolume is 1.
 */
using System;
using UnityEngine;

[Serializable]
public class game_level_music : MonoBehaviour
{
    public game_level_music()
    {
    }
    
    public virtual void Start()
    {
        audio.clip = (AudioClip) Resources.Load("Audio/Egypt game");
        audio.Play();
        AudioListener.volume = PlayerPrefs.GetInt("allVolume");
        if (PlayerPrefs.GetInt("musicVolume") == 1) audio.volume = 0.2f; else audio.volume = 0f;
    }
}
