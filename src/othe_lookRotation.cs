/*
 * Turns this object every frame to face the main camera.
 */
using System;
using UnityEngine;

[Serializable]
public class othe_lookRotation : MonoBehaviour
{
	public void Update()
	{
		transform.LookAt(Camera.mainCamera.transform);
	}
}
