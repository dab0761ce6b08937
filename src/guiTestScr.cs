/*
 * Draws a time label at a fixed spot and, while a touch is down with volumeSlide set, sets wP to
 * 100 less than the pointer x.
 */
using UnityEngine;
using System;

[Serializable]
public class guiTestScr : MonoBehaviour {
	
public float wP = 200;
public GUIStyle style1;
public GUIStyle style2;
	
public bool volumeSlide;
public float volumeStartPosXb;

public float startTime;
public void Awake()
{
	startTime = Time.time;
}

public void OnGUI()
{
	// Seconds is fixed at 3600, so hours 1, minutes 0 and seconds 0 make the label read 01:00:00.
	int Seconds = 3600;
	int minutes = Seconds / 60 % 60;
    int hours = Seconds / 3600 % 24;
    int seconds = Seconds % 60;
	
	
	
	string labelC = string.Format("{0:00}:{1:00}:{2:00}",hours,minutes,seconds);
	GUI.Label(new Rect(400,25,100,30),labelC);
}
	void Update () {
		
	if(Input.touchCount > 0)
	{		
		if(volumeSlide)
		{
			volumeStartPosXb = Input.mousePosition.x;
		   
			wP = volumeStartPosXb -100;
		}
	}
	// Cleared whenever no touch is down, so it has to be set again for each new touch.
	if(Input.touchCount == 0)
	{
		volumeSlide = false;
		
	}
			
	}
	
}
