/*
 * Eases this object's x and y toward target with Mathf.SmoothDamp over about smoothTime seconds,
 * keeping z fixed. velocity holds the damping state between frames, and target must be set.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow2D : MonoBehaviour
{
	public Transform target;
	public float smoothTime = 0.3f;
	
	Transform thisTransform;
	Vector2 velocity;
	
	void Start()
	{
		thisTransform = transform;
	}
	
	void Update()
	{
		float newPositionX = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
		thisTransform.position = new Vector3(newPositionX, thisTransform.position.y, thisTransform.position.z);
		
		float newPositionY = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
		thisTransform.position = new Vector3(thisTransform.position.x, newPositionY, thisTransform.position.z);
	}
}
