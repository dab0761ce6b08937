/*
 * Prints this object's rotation quaternion to the console every frame.
 */
using UnityEngine;
using System;

[Serializable]
public class help : MonoBehaviour {
	void Start () {
	
	}
	
	void Update () {
	 
	  print (transform.rotation);
			
	}
	
}
