/*
 * Holds one frame's touch sample; a new instance starts as a single-tap Began touch with no
 * movement.
 */
using System;
using UnityEngine;

[Serializable]
public class Atouch
{
	public int FingerId;

	public Vector2 ThePosition;

	public Vector2 DeltaPosition;

	public float DeltaTime;

	public int TapCount;

	public TouchPhase Phase;

	public Atouch()
	{
		DeltaPosition = Vector2.zero;
		TapCount = 1;
		Phase = TouchPhase.Began;
	}
}
