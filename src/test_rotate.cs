/*
 * Spins this object one degree per frame about its local Y axis.
 */
using System;
using UnityEngine;

[Serializable]
public class test_rotate : MonoBehaviour
{
	public void Update()
	{
		transform.Rotate(0,1,0);
	}
}
