/*
 * Tilts the menu camera from accelerometer input, turning it about the y axis, and clamps the yaw
 * to 176–178 degrees every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class game_menu_camera_rott : MonoBehaviour
{
	public float speed;

	public float speed2;

	public Vector3 range;

	private bool parashootShow;

	private Vector3 position;

	public game_menu_camera_rott()
	{
		speed = 0.2f;
		speed2 = 1f;
		range = Vector3.one;
	}

	public virtual void Start()
	{
		position = transform.position;
		parashootShow = false;
	}

	public virtual void Update()
	{
		Vector3 turn = Vector3.zero;
		turn.y = -Input.acceleration.y;
		// Only vectors longer than 1 are normalized, so gentle tilt keeps its proportion; the
		// result is then scaled by frame time and by speed.
		if (turn.sqrMagnitude > 1f)
		{
			turn.Normalize();
		}
		turn *= Time.deltaTime;
		Vector3 wanderPosition = position + Vector3.Scale(SmoothRandom.GetVector3(speed2), range);
		transform.Rotate(turn * speed);
		Vector3 eulerAngles = transform.eulerAngles;
		// eulerAngles reports yaw in the range 0 to 360, so a yaw just below zero reads near 359
		// and is clamped to 178.
		eulerAngles.y = Mathf.Clamp(eulerAngles.y, 176f, 178f);
		transform.eulerAngles = eulerAngles;
		print(transform.eulerAngles.x);
	}

	public virtual void Main()
	{
	}
}
