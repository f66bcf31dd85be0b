using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class opC_To2_Gestures : MonoBehaviour {
	
	public static int[] TouchIdsInsideRectOnPhase(Rect TheRect, TouchPhase TheTouchPhase){
		
		var ScreenRes = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
		var TheTouches = opC_To2_Global.opC_To2_HandlerScript.Touches;
		var AcTouch = default(Touch);
		var AcArray = new Array();
		
		for (var i =0; i < TheTouches.Length; i++){
			AcTouch = TheTouches[i];
			if (AcTouch.phase == TheTouchPhase){
				var PositionScreenShape = AcTouch.position;
				// Flips y so the rect can be tested in top-left-origin coordinates, with the touch
				// y measured against the stored screen height.
				if (opC_To2_Settings.ReverseInputYaxisOnRectContians){
					PositionScreenShape.y = ScreenRes.y - PositionScreenShape.y;
				}
				if (TheRect.Contains(PositionScreenShape)){
					AcArray.Push(AcTouch.fingerId);
				}
			}
		}
		
		// Converts the dynamic list to int[], which is empty when no touch matches.
		return  AcArray.ToBuiltin(typeof(int)) as int[];
	}
	
	public static int[] TouchIdStartedInsideRect(Rect TheRect){
		return TouchIdsInsideRectOnPhase(TheRect, TouchPhase.Began);
	}
	
	public static int[] TouchIdEndedInsideRect(Rect TheRect){
		return TouchIdsInsideRectOnPhase(TheRect, TouchPhase.Ended);
	}
	
	public static int[] TouchIdsHitColliderOnPhase(Collider HitCollider, TouchPhase TheTouchPhase){
		
		// Returns null instead of an empty array when no handler is set, so callers reading Length
		// need a handler to exist.
		if (!opC_To2_Global.opC_To2_HandlerScript){
			return null;
		}
		
		var TheTouches = opC_To2_Global.opC_To2_HandlerScript.Touches;
		
		var AcRay = new Ray();
		var theHit = default(RaycastHit);
		var MaxDistance = opC_To2_Settings.ScreenRayLength;
		var TheTouch = default(Touch);
		
		var ReturnArray = new Array();
		
		for (var i = 0; i < TheTouches.Length; i++){
			// More than 11 touches makes this return null.
			if (i > 10){
				Debug.Log ("Crashesszz");
				return null;
			}
			TheTouch = TheTouches[i];
			if (TheTouch.phase == TheTouchPhase){
				// Always casts from Camera.main, not from any camera set on a calling component.
				AcRay = Camera.main.ScreenPointToRay(TheTouch.position);
				if (Physics.Raycast(AcRay, out theHit, MaxDistance)){
					// Only the first thing the ray hits counts, so a collider behind another one
					// is never reported.
					if (theHit.collider  == HitCollider){
						ReturnArray.Push(TheTouch.fingerId);
					}
				}
			}
		}
		
		return ReturnArray.ToBuiltin(typeof(int)) as int[];
	}
	
	public static int[] TouchIdsStartedOnCollider(Collider HitCollider){
		return TouchIdsHitColliderOnPhase(HitCollider, TouchPhase.Began);
	}
	
	public static int[] TouchIdsEndedOnCollider(Collider HitCollider){
		return TouchIdsHitColliderOnPhase(HitCollider, TouchPhase.Ended);
	}
	
}
