/*
 * Serializable set of states for touch waits, character movement and camera zoom or rotation.
 */
using System;
using UnityEngine;

[Serializable]
public enum ControlState
{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers,
}
