/*
 * Declares two enums with no behaviour of their own: one of three axes and one of seven control
 * states.
 */
using UnityEngine;
using System;

[Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z
}

[Serializable]
public enum ControlState
{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers
}
