/*
 * When konfeta is set, attaches this object on start to the scene object named Bip001 L Hand with
 * a fixed local pose, and renames it addHend.
 */
using System;
using UnityEngine;

[Serializable]
public class setParent : MonoBehaviour
{
	public bool konfeta;

	public virtual void Start()
	{
		if (konfeta)
		{
			transform.parent = GameObject.Find("Bip001 L Hand").transform;
			// The pose is relative to the hand bone, so the object follows the hand's animation
			// from then on.
			transform.localPosition = new Vector3(-5.112026f, 1.494738f, -12.97682f);
			transform.localEulerAngles = new Vector3(-4.637573f, -170.5291f, 108.0311f);
			transform.localScale = new Vector3(21.76254f, 21.76255f, 21.76255f);
			name = "addHend";
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
