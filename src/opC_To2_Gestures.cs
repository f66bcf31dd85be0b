/*
 * Static queries over opC_To2_Global.opC_To2_HandlerScript.Touches. They return, as a new int
 * array, the finger ids of touches in a given phase that lie inside a screen rect or whose camera
 * ray first hits a given collider. Matches are gathered in a UnityScript Array and converted with
 * ToBuiltin; no match gives an empty array.
 */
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
				// Touch y counts up from the bottom; with the flag set it is flipped against the
				// stored screen height, e.g. height 1080 turns y 100 into 980, for rects measured
				// from the top.
				if (opC_To2_Settings.ReverseInputYaxisOnRectContians){
					PositionScreenShape.y = ScreenRes.y - PositionScreenShape.y;
				}
				if (TheRect.Contains(PositionScreenShape)){
					AcArray.Push(AcTouch.fingerId);
				}
			}
		}
		
		return  AcArray.ToBuiltin(typeof(int)) as int[];
	}
	
	public static int[] TouchIdStartedInsideRect(Rect TheRect){
		return TouchIdsInsideRectOnPhase(TheRect, TouchPhase.Began);
	}
	
	public static int[] TouchIdEndedInsideRect(Rect TheRect){
		return TouchIdsInsideRectOnPhase(TheRect, TouchPhase.Ended);
	}
	
	public static int[] TouchIdsHitColliderOnPhase(Collider HitCollider, TouchPhase TheTouchPhase, Camera TheCamera = null){
		
		// Returns an empty array when no handler is set yet, as callers read its Length.
		if (!opC_To2_Global.opC_To2_HandlerScript){
			return new int[0];
		}
		
		var TheTouches = opC_To2_Global.opC_To2_HandlerScript.Touches;
		
		var AcRay = new Ray();
		var theHit = default(RaycastHit);
		var MaxDistance = opC_To2_Settings.ScreenRayLength;
		var TheTouch = default(Touch);
		
		var ReturnArray = new Array();
		
		for (var i = 0; i < TheTouches.Length; i++){
			// Only the first 11 touches are searched.
			if (i > 10){
				Debug.Log ("Crashesszz");
				break;
			}
			TheTouch = TheTouches[i];
			if (TheTouch.phase == TheTouchPhase){
				// Casts from the calling component's camera, or from Camera.main when none is given.
				AcRay = (TheCamera ? TheCamera : Camera.main).ScreenPointToRay(TheTouch.position);
				// Only the nearest hit within ScreenRayLength counts, so a touch whose ray meets
				// another collider first is not reported for HitCollider.
				if (Physics.Raycast(AcRay, out theHit, MaxDistance)){
					if (theHit.collider  == HitCollider){
						ReturnArray.Push(TheTouch.fingerId);
					}
				}
			}
		}
		
		return ReturnArray.ToBuiltin(typeof(int)) as int[];
	}
	
	public static int[] TouchIdsStartedOnCollider(Collider HitCollider, Camera TheCamera = null){
		return TouchIdsHitColliderOnPhase(HitCollider, TouchPhase.Began, TheCamera);
	}
	
	/// <summary>
	/// No camera is passed, so ended touches are always cast from Camera.main.
	/// </summary>
	public static int[] TouchIdsEndedOnCollider(Collider HitCollider){
		return TouchIdsHitColliderOnPhase(HitCollider, TouchPhase.Ended);
	}
	
}
