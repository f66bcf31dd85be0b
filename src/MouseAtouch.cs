/*
 * Emulated touch record kept across frames, with its last change time and live flag; it starts
 * Began, single-tap and active.
 */
using System;
using UnityEngine;

[Serializable]
public class MouseAtouch
{
	public int FingerId;

	public Vector2 ThePosition;

	public Vector2 DeltaPosition;

	public float DeltaTime;

	public int TapCount;

	public TouchPhase Phase;

	public float LastUpdateAtTime;

	public bool IsActive;

	public MouseAtouch()
	{
		DeltaPosition = Vector2.zero;
		TapCount = 1;
		Phase = TouchPhase.Began;
		IsActive = true;
	}
}
