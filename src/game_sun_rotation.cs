/*
 * Each frame sets this object's local Y angle to the player's yaw plus plasPoint degrees.
 */
using System;
using UnityEngine;

[Serializable]
public class game_sun_rotation : MonoBehaviour
{
	public int plasPoint;
	public void Update()
	{
		float yaw = GameObject.Find("Player").transform.localEulerAngles.y + plasPoint;
		Vector3 localEulerAngles = transform.localEulerAngles;
		localEulerAngles.y = yaw;
		transform.localEulerAngles = localEulerAngles;
	}
}
