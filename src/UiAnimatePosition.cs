/*
 * Slides a RectTransform's anchoredPosition between PositionA and PositionB over FixedUpdate
 * steps, started in Start or by a matching trigger id. Positions are kept in points:
 * SetStartVariables divides pixel values by RetinaPixelsPerPoint, and DrawTransform multiplies the
 * blended result back into pixels. Start optionally re-anchors to the centre, caches the target's
 * RectTransform and the authored PositionB, then derives the endpoints. StepFrame uses the same
 * clock states as the alpha fade: -1 idle, counting from 0 while running, -2 then back to -1 when
 * done.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UiAnimatePosition : MonoBehaviour {
	public GameObject GameObjectToAnimate;
	private RectTransform GameObjectToAnimateRectTransformComponent;
	public bool StartAnimationOnStart;
	public String[] TriggerIds;
	public bool AnchorAtCenterMiddleOnStart;
	public bool SetAToPositionOnStart;
	public Vector2 PositionA;
	public Vector2 PositionB;
	private Vector2 OriginalPositionB;
	public bool AddAToBOnStart;
	public Vector2 AddScreenSizeToB;
	public bool AnimateFromBToA;
	public int StartAnimationAfterFrame;
	private int AnimationClock;
	public int AnimationFrames;
	public TweenName TheTweenName;
	public bool DrawOnStart;
	public bool DestroyComponentOnFinish;
	private int AddOrSubtractDirectionMultiplier;
	private float RetinaPixelsPerPoint;
	
	public UiAnimatePosition() {
		this.AnchorAtCenterMiddleOnStart = true;
		this.PositionA = Vector3.zero;
		this.PositionB = Vector2.zero;
		this.OriginalPositionB = Vector2.zero;
		this.AddScreenSizeToB = Vector2.zero;
		this.AnimateFromBToA = true;
		this.AnimationClock = -1;
		this.AnimationFrames = 15;
		this.TheTweenName = TweenName.LinearTween;
		this.DestroyComponentOnFinish = true;
		// Keeps point-to-pixel scaling a no-op until Start reads the platform value.
		this.RetinaPixelsPerPoint = 1;
	}

	public void TriggerIdFromSendMessage(String RecivedTriggerId) {
		 for (var a = 0;a < TriggerIds.Length;a++) {
			if (RecivedTriggerId == TriggerIds[a]) {
				AnimationClock = 0;
				SetStartVariables();
			}
		}
	}

	/// <summary>
	/// Reads the rect before changing anchors, then writes its width and height into sizeDelta;
	/// with both anchors at the same point sizeDelta equals the size, so the element keeps its
	/// size. This acts on this component's own object, not on GameObjectToAnimate.
	/// </summary>
	public void MyAnchorAtCenterMiddle() {
		RectTransform RectTransformOfSelf = (RectTransform) GetComponent(typeof(RectTransform));
		Rect RectTransformRect;
		RectTransformRect = RectTransformOfSelf.rect;
		RectTransformOfSelf.anchorMin = new Vector2(0.5f, 0.5f);
		RectTransformOfSelf.anchorMax = new Vector2(0.5f, 0.5f);
		RectTransformOfSelf.sizeDelta = new Vector2(RectTransformRect.width, RectTransformRect.height);
	}

	public void SetGameObjectToAnimate(GameObject NewGameObjectToAnimate) {
		 GameObjectToAnimate = NewGameObjectToAnimate;
		 // Refreshes the cached RectTransform so later draws move the new target.
		 GameObjectToAnimateRectTransformComponent = GameObjectToAnimate.GetComponent(typeof(RectTransform)) as RectTransform;
	}

	public void Start() {
		// Read first, because SetStartVariables divides by it and DrawTransform multiplies by it.
		this.RetinaPixelsPerPoint = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
		if (!GameObjectToAnimate)	GameObjectToAnimate = this.gameObject;
		if (AnchorAtCenterMiddleOnStart) {
			UiSetAnchorOnStart SetAnchorOnStartComponent;
			// Anchoring is delegated to a UiSetAnchorOnStart on the target when one exists.
			SetAnchorOnStartComponent = (UiSetAnchorOnStart) GameObjectToAnimate.GetComponent(typeof(UiSetAnchorOnStart));
			if (SetAnchorOnStartComponent) {
				SetAnchorOnStartComponent.AnchorAtCenterMiddle();
			}else {
				MyAnchorAtCenterMiddle();
			}
		}
		AnimationClock = StartAnimationOnStart ? 0 : AnimationClock;
		GameObjectToAnimateRectTransformComponent = GameObjectToAnimate.GetComponent(typeof(RectTransform)) as RectTransform;
		OriginalPositionB = PositionB;
		SetStartVariables();
		if (DrawOnStart) DrawTransform();
	}

	public void SetStartVariables() {
		PositionB = OriginalPositionB;
		Vector2 CameraPixelSize;
		CameraPixelSize =   GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution;
		Debug.Log(GameObjectToAnimateRectTransformComponent);
		Vector2 CurrentPosition;
		CurrentPosition = GameObjectToAnimateRectTransformComponent.anchoredPosition;
		float WantedSize;
		// Converts pixels to points. With 2 pixels per point and a 1536 by 2048 pixel screen,
		// PointsSize is 768 by 1024, and AddScreenSizeToB of (1, 0) moves B right by 768 points.
		WantedSize = 1 / this.RetinaPixelsPerPoint;
		Vector2 PointsSize;
		PointsSize = CameraPixelSize * WantedSize;
		if (SetAToPositionOnStart) {
			// Current pixel position in points, so the start position survives the multiply back
			// in DrawTransform.
			PositionA = CurrentPosition * WantedSize;
		}
		if (AddAToBOnStart) {
			PositionB += PositionA;
		}
		Vector2 myScreenOffset;
		// AddScreenSizeToB is a per-axis fraction of the screen in points, added after the
		// optional A offset.
		myScreenOffset = new Vector2((PointsSize.x * AddScreenSizeToB.x),(PointsSize.y * AddScreenSizeToB.y));
		PositionB += myScreenOffset;
	}

	public void FixedUpdate() {
		StepFrame();
	}

	public void StepFrame() {
		if (AnimationClock == -1) return;
		if (AnimationClock >= StartAnimationAfterFrame) {
			DrawTransform();
			if (AnimationClock > (StartAnimationAfterFrame + AnimationFrames)) {
				if (DestroyComponentOnFinish) Destroy(this);
				AnimationClock = -2;
			}
		}
		AnimationClock++;
	}

	public void DrawTransform() {
		float AnimationClockClamped;
		AnimationClockClamped = Mathf.Clamp((AnimationClock - StartAnimationAfterFrame), 0, AnimationFrames);
		float TimeIndex;
		TimeIndex = TweeningFunction.EaseFloat(TheTweenName, AnimationClockClamped, 0, 1f, AnimationFrames);
		// When false the weight is mirrored, running the slide the other way.
		TimeIndex = AnimateFromBToA == false ? 1 - TimeIndex : TimeIndex;
		Vector2 NewPosition = Vector2.zero;
		NewPosition.x = (PositionA.x * TimeIndex) + (PositionB.x * (1 - TimeIndex));
		NewPosition.y = (PositionA.y * TimeIndex) + (PositionB.y * (1 - TimeIndex));
		// Back to pixels: a point blend of (100, 0) at 2 pixels per point lands at (200, 0).
		GameObjectToAnimateRectTransformComponent.anchoredPosition = NewPosition * RetinaPixelsPerPoint;

	}
}
