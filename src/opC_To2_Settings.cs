/*
 * Holds public static settings that code can read without an instance. NonSerialized keeps them
 * out of the inspector, and the component's Main does nothing.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class opC_To2_Settings : MonoBehaviour
{
	[NonSerialized]
	public static bool ReverseInputYaxisOnRectContians = true;

	[NonSerialized]
	public static float ScreenRayLength = 200f;

	[NonSerialized]
	public static float DoubleTapMaxDistance = 10f;

	public opC_To2_Settings()
	{
	}

	public virtual void Main()
	{
	}
}
