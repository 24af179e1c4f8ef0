/*
 * Serializable enum naming one of the three axes X, Y or Z.
 */
using UnityEngine;
using System;

[Serializable]
public enum ConstraintAxis {
	X, Y, Z
}
