/*
 * Serializable enum that names one of three coordinate axes: X, Y, Z.
 */
using System;
using UnityEngine;

[Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z,
}
