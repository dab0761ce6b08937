/*
 * On Awake, fills the serialized PlayerData with the object named "Player" and its
 * SidescrollControl component.
 */
using UnityEngine;
using System;

[Serializable]
public class testClass : MonoBehaviour {

public PlayerData myPlayer;

public void Awake()
{
	myPlayer.GetPlayerStats();
}
}

[Serializable]
public class PlayerData
{
	public SidescrollControl _playerStatuse;
	public GameObject _playerObject;
	
	public virtual  void GetPlayerStats()
	{
		// If no object is named "Player", this line throws before _playerObject is assigned.
		_playerStatuse = GameObject.Find("Player").GetComponent("SidescrollControl") as SidescrollControl;
		_playerObject = GameObject.Find("Player");
	}
	
}
