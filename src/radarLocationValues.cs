/*
 * Serializable enum of nine grid placements plus a custom option.
 */
using UnityEngine;
using System;

[Serializable]
public enum radarLocationValues{
	topLeft,
	topCenter,
	topRight,
	middleLeft,
	middleCenter,
	middleRight,
	bottomLeft,
	bottomCenter,
	bottomRight,
	custom
}
