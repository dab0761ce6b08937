/*
 * Shows the current, highest and lowest frame rate in three boxes at y = 300. fps is 1/deltaTime,
 * so 0.02 s gives 50. Readings of 10 or below never count as the minimum, and minFps starts at
 * 100.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class othe_fps_viever : MonoBehaviour
{
	public float fps;
	public float maxFps;
	public float minFps = 100f;
	public void OnGUI()
	{
		StartCoroutine( fpsShow());
		GUI.Box(new Rect(0,300,100,20), "FPS:" + fps.ToString("f0"));
		GUI.Box(new Rect(100,300,100,20), "MaxFPS: " + maxFps.ToString("f0"));
		GUI.Box(new Rect(200,300,100,20), "MinFPS: " + minFps.ToString("f0"));
	}
	public void Update()
	{
	}
	public virtual IEnumerator fpsShow()
	{
		fps = 1 / Time.deltaTime;
		if(fps > maxFps)
		{
			maxFps = fps;
		}
		if(fps < minFps && fps > 10)
		{
			minFps = fps;
		}
		yield return new WaitForSeconds(1);
	}
}
