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
		range = new Vector3(1f, 1f, 1f);
	}

	public virtual void Start()
	{
		position = base.transform.position;
		parashootShow = false;
	}

	/// <summary>
	/// Device tilt on the y axis turns the camera, with the magnitude capped at 1 and scaled by
	/// time.
	/// </summary>
	public virtual void Update()
	{
		Vector3 zero = Vector3.zero;
		zero.y = (float)(-(double)Input.acceleration.y);
		if (zero.sqrMagnitude > 1f)
		{
			zero.Normalize();
		}
		zero *= Time.deltaTime;
		Vector3 vector = position + Vector3.Scale(SmoothRandom.GetVector3(speed2), range);
		base.transform.Rotate(zero * speed);
		// Yaw is held between 176 and 178 degrees whatever the tilt.
		float num = Mathf.Clamp(base.transform.eulerAngles.y, 176f, 178f);
		Vector3 eulerAngles = base.transform.eulerAngles;
		eulerAngles.y = num;
		base.transform.eulerAngles = eulerAngles;
		MonoBehaviour.print(base.transform.eulerAngles.x);
	}

	public virtual void Main()
	{
	}
}
