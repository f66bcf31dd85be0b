/*
 * Static tuning values read by AtouchInput and AtouchGestures and set once by the static
 * constructor; times are in seconds, distances in screen pixels, and the ray length in world
 * units.
 */
using System;
using UnityEngine;

[Serializable]
public class AtouchSettings : MonoBehaviour
{
	public static float RemoveInactiveTapAfter;

	public static float SetTapCountToZeroAfter;

	public static bool ReverseInputYaxisOnRectContians;

	public static float ScreenRayLength;

	public static float DoubleTapMaxDistance;

	static AtouchSettings()
	{
		RemoveInactiveTapAfter = 0.2f;
		SetTapCountToZeroAfter = 0.7f;
		ReverseInputYaxisOnRectContians = true;
		ScreenRayLength = 1000f;
		DoubleTapMaxDistance = 10f;
	}

	public virtual void Main()
	{
	}
}
