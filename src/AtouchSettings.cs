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

	/// <summary>
	/// Times are in seconds and distances in screen pixels. ScreenRayLength is in world units.
	/// </summary>
	static AtouchSettings()
	{
		RemoveInactiveTapAfter = 0.2f;
		SetTapCountToZeroAfter = 0.7f;
		ReverseInputYaxisOnRectContians = true;
		ScreenRayLength = (float)1000;
		DoubleTapMaxDistance = (float)10;
	}

	public virtual void Main()
	{
	}
}
