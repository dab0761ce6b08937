/*
 * Invisible trigger that tells SidescrollControl which side of an elevator the player is on. While
 * the player is inside, elevatorSide takes trgSide if it is 'l' or 'r', and leaving sets it to
 * empty.
 */
using System;
using UnityEngine;

[Serializable]
public class level_game_elevator_trigger : MonoBehaviour
{
	public SidescrollControl playerStatuse;
	public GameObject playerObject;
	public string trgSide;
	public void Start()
	{
		// Layer 2 is Unity's built-in Ignore Raycast layer.
		gameObject.layer = 2;
		renderer.enabled = false;
		playerStatuse = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
		playerObject = GameObject.Find("Player");
	}
	public void OnTriggerStay(Collider coll)
	{
		if(coll.tag == "Player")
		{
			if(trgSide == "l")
			{
				playerStatuse.elevatorSide = "l";
			}
			if(trgSide == "r")
			{
				playerStatuse.elevatorSide = "r";
			}
		}
	}
	public void OnTriggerExit(Collider coll)
	{
		if(coll.tag == "Player")
		{
			playerStatuse.elevatorSide = String.Empty;
		}
	}
	public void Update()
	{
	}
}
