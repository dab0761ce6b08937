/*
 * Records the start position and restores it every Update, pinning the object in place.
 */
using UnityEngine;
using System;

[Serializable]
public class testClass2 : MonoBehaviour {
	
 private Vector3 startPoss;
 
 public void Start()
 {
  startPoss = transform.position;
 }
 void Update()
 {
   transform.position = startPoss;
 }
}
