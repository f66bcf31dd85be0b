/*
 * Answers gesture queries about the touch list that AtouchInput rebuilds each frame: a swipe in a
 * direction, taps of a given count on a collider or inside a screen rectangle, and which touches
 * lie in a rectangle. Each query scans AtouchInput.AtouchArray from the start and returns on the
 * first touch that fits, so it only reflects the frame AtouchInput last collected. Collider checks
 * cast a ray from the main camera through the touch's screen point, limited to
 * AtouchSettings.ScreenRayLength. Rectangle checks can flip y, so positions with y growing up from
 * the bottom can be compared with rectangles whose y grows down from the top.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AtouchGestures : MonoBehaviour
{
	/// <summary>
	/// Set true by the static constructor as soon as the class is first used.
	/// </summary>
	public static bool ScriptExists;

	static AtouchGestures()
	{
		ScriptExists = true;
	}

	/// <summary>
	/// Angles are measured from straight up and signed by the horizontal movement: up is 0, right
	/// +90, left -90. A purely vertical move keeps a positive angle, because Mathf.Sign(0) is 1, so
	/// straight down is 180. Example: SwipeAngle 90, precision 30, delta (10, 2) gives an angle of
	/// about 78.7 and a difference of -11.3, which is inside the band, and a distance of 10.2,
	/// which is over 3, so it matches.
	/// </summary>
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
			if (atouch.Phase == TouchPhase.Ended)
			{
				float distance = Vector2.Distance(Vector2.zero, atouch.DeltaPosition);
				float angle = Vector2.Angle(Vector2.up, atouch.DeltaPosition);
				angle *= Mathf.Sign(atouch.DeltaPosition.x);
				// The band and the distance test are both strict: a difference of exactly
				// SwipeAnglePrecision fails, and so does a move of exactly 3 pixels.
				if (!(angle - SwipeAngle >= SwipeAnglePrecision) && !(angle - SwipeAngle <= -SwipeAnglePrecision) && !(distance <= 3f))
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

	/// <summary>
	/// Returns the finger id of the first touch in the given phase whose camera ray hits
	/// HitCollider within ScreenRayLength, or -1 when none does, including when the array is empty.
	/// It relies on Camera.main, which needs a camera tagged MainCamera.
	/// </summary>
	public static int TouchIdHitColliderOnPhase(Collider HitCollider, TouchPhase TheTouchPhase)
	{
		Ray ray = default(Ray);
		RaycastHit hit = default(RaycastHit);
		float screenRayLength = AtouchSettings.ScreenRayLength;
		Atouch atouch = null;
		for (int i = 0; i < Extensions.get_length(AtouchInput.AtouchArray); i++)
		{
			atouch = AtouchInput.AtouchArray[i];
			if (atouch.Phase == TheTouchPhase)
			{
				ray = Camera.main.ScreenPointToRay(atouch.ThePosition);
				if (HitCollider.Raycast(ray, out hit, screenRayLength))
				{
					return atouch.FingerId;
				}
			}
		}
		return -1;
	}

	public static bool SingleTapOnCollider(Collider HitCollider)
	{
		return TapOnCollider(1, HitCollider);
	}

	public static bool DoubleTapOnCollider(Collider HitCollider)
	{
		return TapOnCollider(2, HitCollider);
	}

	/// <summary>
	/// True when the touch that ended on the collider this frame has exactly TapCount taps. The
	/// ended-touch lookup is repeated for each touch in the array.
	/// </summary>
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
		return TapInsideRect(1, TapAreaRect);
	}

	public static bool DoubleTapInsideRect(Rect TapAreaRect)
	{
		return TapInsideRect(2, TapAreaRect);
	}

	/// <summary>
	/// True when any touch ended this frame inside the rectangle with exactly TapCount taps.
	/// Rect.Contains counts the min edges as inside and the max edges as outside.
	/// </summary>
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
			Vector2 thePosition = atouch.ThePosition;
			if (AtouchSettings.ReverseInputYaxisOnRectContians)
			{
				// Only the local copy is flipped; the stored touch keeps its original position.
				// Example: on a 480-pixel-high screen, y 30 from the bottom becomes y 450 from the
				// top.
				thePosition.y = Screen.height - thePosition.y;
			}
			if (TapAreaRect.Contains(thePosition) && atouch.Phase == TouchPhase.Ended && atouch.TapCount == TapCount)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns every touch inside the rectangle whatever its phase, as id and position pairs, with
	/// the flipped position when the setting is on. It returns an empty array when AtouchArray is
	/// null.
	/// </summary>
	public static MouseTouch[] TouchInsideRect(Rect TapAreaRect)
	{
		if (AtouchInput.AtouchArray == null)
		{
			return new MouseTouch[0];
		}
		Atouch atouch = null;
		MouseTouch mouseTouch = null;
		UnityScript.Lang.Array FoundTouchesArray = new UnityScript.Lang.Array();
		for (int i = 0; i < Extensions.get_length(AtouchInput.AtouchArray); i++)
		{
			atouch = AtouchInput.AtouchArray[i];
			mouseTouch = new MouseTouch();
			Vector2 thePosition = atouch.ThePosition;
			if (AtouchSettings.ReverseInputYaxisOnRectContians)
			{
				thePosition.y = Screen.height - thePosition.y;
			}
			if (TapAreaRect.Contains(thePosition))
			{
				mouseTouch.Id = atouch.FingerId;
				mouseTouch.ThePosition = thePosition;
				FoundTouchesArray.Push(mouseTouch);
			}
		}
		// ToBuiltin turns the untyped list into a typed MouseTouch array for callers.
		return FoundTouchesArray.ToBuiltin(typeof(MouseTouch)) as MouseTouch[];
	}

	public virtual void Main()
	{
	}
}
