// Stands in for Unity's standard asset SmoothFollow (Standard Assets/Camera Scripts): the camera follows a target from behind.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;

	void LateUpdate ()
	{
		if (!target)
			return;

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;

		// Eases the yaw the short way round the circle.
		float delta = wantedRotationAngle - currentRotationAngle;
		while (delta > 180) delta -= 360;
		while (delta < -180) delta += 360;
		currentRotationAngle += Mathf.Lerp(0, delta, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		Vector3 pos = target.position - currentRotation * Vector3.forward * distance;
		pos.y = currentHeight;
		transform.position = pos;
		transform.LookAt(target);
	}
}
