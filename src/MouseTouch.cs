/*
 * Raw pointer sample: an id and a screen position, with no phase.
 */
using System;
using UnityEngine;

[Serializable]
public class MouseTouch
{
	public int Id;

	public Vector2 ThePosition;
}
