using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AtouchGestures : MonoBehaviour
{
	public static bool ScriptExists;

	static AtouchGestures()
	{
		ScriptExists = true;
	}

	public static bool SingleFingerSwipe(float SwipeAngle, float SwipeAnglePrecision)
	{
		if (AtouchInput.AtouchArray == null)
		{
			return false;
		}
		Atouch atouch = null;
		for (int i = 0; i < Extensions.get_length(AtouchInput.AtouchArray); i++)
		{
			atouch = AtouchInput.AtouchArray[i];
			Vector2 thePosition = atouch.ThePosition;
			if (atouch.Phase == TouchPhase.Ended)
			{
				float num = Vector2.Distance(Vector2.zero, atouch.DeltaPosition);
				float num2 = Vector2.Angle(Vector2.up, atouch.DeltaPosition);
				num2 *= Mathf.Sign(atouch.DeltaPosition.x);
				// A swipe counts only on an Ended touch whose signed angle from up is within the
				// precision of SwipeAngle and whose travel is over 3 pixels. Angles are negative
				// to the left.
				if (!(num2 - SwipeAngle >= SwipeAnglePrecision) && !(num2 - SwipeAngle <= 0f - SwipeAnglePrecision) && !(num <= (float)3))
				{
					// The matched mouse record is removed, found in MouseAtouchArray by its finger id
					// (a device touch has none there). AtouchArray keeps the entry for this frame, as
					// a drag that ends with the swipe still needs it; an Ended entry shows on one frame.
					int index = System.Array.FindIndex(AtouchInput.MouseAtouchArray, t => t.FingerId == atouch.FingerId);
					if (index > -1) AtouchInput.RemoveByIndexFromMouseAtouchArray(index);
					return true;
				}
			}
		}
		return false;
	}

	public static bool SingleFingerSwipeLeft()
	{
		return false;
	}

	public static bool SingleFingerSwipeRight()
	{
		return false;
	}

	public static void SingleFingerSwipeUp()
	{
	}

	public static void SingleFingerSwipeDown()
	{
	}

	public static int TouchIdStartedOnCollider(Collider HitCollider)
	{
		return TouchIdHitColliderOnPhase(HitCollider, TouchPhase.Began);
	}

	public static int TouchIdEndedOnCollider(Collider HitCollider)
	{
		return TouchIdHitColliderOnPhase(HitCollider, TouchPhase.Ended);
	}

	public static int TouchIdHitColliderOnPhase(Collider HitCollider, TouchPhase TheTouchPhase)
	{
		Ray ray = default(Ray);
		RaycastHit val = default(RaycastHit);
		float screenRayLength = AtouchSettings.ScreenRayLength;
		Atouch atouch = null;
		for (int i = 0; i < Extensions.get_length(AtouchInput.AtouchArray); i++)
		{
			atouch = AtouchInput.AtouchArray[i];
			if (atouch.Phase == TheTouchPhase)
			{
				ray = Camera.main.ScreenPointToRay(atouch.ThePosition);
				if (HitCollider.Raycast(ray, out val, screenRayLength))
				{
					// Returns the finger id of the first touch in the phase whose screen ray hits
					// the collider within ScreenRayLength, or -1 if none does.
					return atouch.FingerId;
				}
			}
		}
		return -1;
	}

	public static bool SingleTapOnCollider(Collider HitCollider)
	{
		int tapCount = 1;
		return TapOnCollider(tapCount, HitCollider);
	}

	public static bool DoubleTapOnCollider(Collider HitCollider)
	{
		int tapCount = 2;
		return TapOnCollider(tapCount, HitCollider);
	}

	public static bool TapOnCollider(int TapCount, Collider HitCollider)
	{
		if (AtouchInput.AtouchArray == null)
		{
			return false;
		}
		Atouch atouch = null;
		for (int i = 0; i < Extensions.get_length(AtouchInput.AtouchArray); i++)
		{
			atouch = AtouchInput.AtouchArray[i];
			// The finger id of the touch ending on the collider is compared with this touch's.
			if (TouchIdEndedOnCollider(HitCollider) == atouch.FingerId && atouch.TapCount == TapCount)
			{
				MonoBehaviour.print("here");
				return true;
			}
		}
		return false;
	}

	public static bool SingleTapInsideRect(Rect TapAreaRect)
	{
		int tapCount = 1;
		return TapInsideRect(tapCount, TapAreaRect);
	}

	public static bool DoubleTapInsideRect(Rect TapAreaRect)
	{
		int tapCount = 2;
		return TapInsideRect(tapCount, TapAreaRect);
	}

	public static bool TapInsideRect(int TapCount, Rect TapAreaRect)
	{
		if (AtouchInput.AtouchArray == null)
		{
			return false;
		}
		Atouch atouch = null;
		for (int i = 0; i < Extensions.get_length(AtouchInput.AtouchArray); i++)
		{
			atouch = AtouchInput.AtouchArray[i];
			Vector2 val = atouch.ThePosition;
			if (AtouchSettings.ReverseInputYaxisOnRectContians)
			{
				// Touch y counts up from the bottom while GUI rects count down from the top, so y
				// is flipped before Contains.
				val.y = (float)Screen.height - val.y;
			}
			if (TapAreaRect.Contains(val) && atouch.Phase == TouchPhase.Ended && atouch.TapCount == TapCount)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns an empty array, never null, when there are no touches. Positions are returned
	/// already flipped when the setting is on.
	/// </summary>
	public static MouseTouch[] TouchInsideRect(Rect TapAreaRect)
	{
		if (AtouchInput.AtouchArray == null)
		{
			return new MouseTouch[0];
		}
		Atouch atouch = null;
		MouseTouch val = null;
		UnityScript.Lang.Array FoundTouchesArray = new UnityScript.Lang.Array();
		for (int i = 0; i < Extensions.get_length(AtouchInput.AtouchArray); i++)
		{
			atouch = AtouchInput.AtouchArray[i];
			val = new MouseTouch();
			Vector2 thePosition = atouch.ThePosition;
			if (AtouchSettings.ReverseInputYaxisOnRectContians)
			{
				thePosition.y = (float)Screen.height - thePosition.y;
			}
			if (TapAreaRect.Contains(thePosition))
			{
				val.Id = atouch.FingerId;
				val.ThePosition = thePosition;
				FoundTouchesArray.Push(val);
			}
		}
		MouseTouch[] result = FoundTouchesArray.ToBuiltin(typeof(MouseTouch)) as MouseTouch[];
		return result;
	}

	public virtual void Main()
	{
	}
}
