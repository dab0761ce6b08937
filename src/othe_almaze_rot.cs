/*
 * Spins this object one degree per frame about its local Z axis.
 */
using System;
using UnityEngine;

[Serializable]
public class othe_almaze_rot : MonoBehaviour
{
	public void Update()
	{
		transform.Rotate(0,0,1);
	}
}
