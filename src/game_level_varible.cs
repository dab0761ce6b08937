/*
 * Holds level state that other scripts read through statics: gem flags, gem count, gold pickups
 * and the bonus flag. Start loads the two gem flags from PlayerPrefs keys named by almaze1name and
 * almaze2name and counts the gold-tagged objects. Update works out almazeColl, opens the door once
 * gameStart is set and tAudio is silent, and writes the gem flags back when the level ends.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class game_level_varible : MonoBehaviour
{
	[NonSerialized]
	public static int[] LevelCost = new int[] { 0, 0, 5, 20, 50, 100, 100, 100, 200, 200, 0, 200, 200, 200, 200, 200, 200, 300, 300, 300, 0, 0, 0 };
	[NonSerialized]
	public static int goldColl;
	[NonSerialized]
	public static bool levelAlmaze1;
	[NonSerialized]
	public static bool levelAlmaze2;
	[NonSerialized]
	public static int almazeColl;
	[NonSerialized]
	public static GameObject[] goldLevelColl;
	[NonSerialized]
	public static bool bonusLvl;
	public string almaze1name;
	public string almaze2name;
	public bool setBonus;
	private bool dorOpenTime;
	public void Start()
	{
		game_level_varible.levelAlmaze1 = false;
		game_level_varible.levelAlmaze2 = false;
		game_level_varible.goldColl = 0;
		game_level_varible.goldLevelColl = GameObject.FindGameObjectsWithTag("gold");
		PlayerPrefs.SetInt("goldLevelColltemp",game_level_varible.goldLevelColl.Length);
		// A key that was never set reads as 0, so that gem's flag stays false.
		if(PlayerPrefs.GetInt(almaze1name) == 1)
		{
			game_level_varible.levelAlmaze1 = true;
		}
		if(PlayerPrefs.GetInt(almaze2name) == 1)
		{
			game_level_varible.levelAlmaze2 = true;
		}
		if(setBonus)
		{
			game_level_varible.bonusLvl = true;
		}
		else
		{
			game_level_varible.bonusLvl = false;
		}
	}
	public void Update()
	{
		if(game_level_varible.levelAlmaze1 || game_level_varible.levelAlmaze2)
		{
			if(!game_level_varible.bonusLvl)
			{
				game_level_varible.almazeColl = 1;
				if(!game_level_endGameTriger.startEnd && game_level_start_camera.gameStart && !game_menu_sound_system.tAudio.isPlaying)
				{
					// The door camera is requested only on the frame the door goes from closed to
					// open, so it shows once rather than every frame.
					if(!game_level_door.openDoorOn)
					{
						game_level_start_camera.ShowCamera2 = GameObject.Find("Cameracube1").transform;
					}
					game_level_door.openDoorOn = true;
				}
			}
		}
		if(game_level_varible.bonusLvl && !game_level_endGameTriger.startEnd && game_level_start_camera.gameStart && !game_menu_sound_system.tAudio.isPlaying)
		{
			game_level_door.openDoorOn = true;
		}
		// Both gems give 2 and neither gives 0; the value 1 is set only in the non-bonus branch
		// above.
		if(game_level_varible.levelAlmaze1 && game_level_varible.levelAlmaze2)
		{
			game_level_varible.almazeColl = 2;
		}
		if(!game_level_varible.levelAlmaze1 && !game_level_varible.levelAlmaze2)
		{
			game_level_varible.almazeColl = 0;
		}
		// The flags are only ever written as 1, so a saved gem is never cleared here.
		if(game_level_start_camera.gameEnd)
		{
			if(game_level_varible.levelAlmaze1)
			{
				PlayerPrefs.SetInt(almaze1name,1);
			}
			if(game_level_varible.levelAlmaze2)
			{
				PlayerPrefs.SetInt(almaze2name,1);
			}
		}
	}
	public virtual IEnumerator WeitTimeForDoorOpen()
	{
		if(!dorOpenTime)
		{
			yield return new WaitForSeconds(2);
		}
	}
}
