/*
 * Serializable enum selecting mouse axes: both, X only, or Y only.
 */
using UnityEngine;
using System;

[Serializable]
public enum RotationAxes
{
	MouseXAndY = 0,
	MouseX = 1,
	MouseY = 2
}
