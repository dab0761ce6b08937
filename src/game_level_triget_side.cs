/*
 * Hides this object's mesh when the scene starts and does nothing per frame.
 */
using System;
using UnityEngine;

[Serializable]
public class game_level_triget_side : MonoBehaviour
{
	public void Start()
	{
		renderer.enabled = false;
	}
	public void Update()
	{
	}
}
