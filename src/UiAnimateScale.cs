/*
 * Scales a RectTransform in x and y from one vector to another over a set number of FixedUpdate
 * steps, weighting the two with a named tween, and keeps z at 1. Start picks the target, may
 * anchor it at the centre and caches its RectTransform. It saves B and may read A from the current
 * scale, then either draws the first frame or shrinks the object to a near-zero scale until the
 * run begins. A trigger id restarts the clock and rebuilds B; -1 on the clock means idle, and
 * after the last frame the component may destroy itself.
 */
using UnityEngine;

[System.Serializable]
public class UiAnimateScale : MonoBehaviour
{
	public GameObject GameObjectToAnimate;
	private RectTransform GameObjectToAnimateRectTransformComponent;

	public bool StartAnimationOnStart;
	public string[] TriggerIds;

	public bool AnchorAtCenterMiddleOnStart = true;

	public bool SetAToScaleOnStart;
	/// <summary>
	/// Vector3.one converts to a Vector2 of (1,1).
	/// </summary>
	public Vector2 ScaleA = Vector3.one;

	public bool AddAToBOnStart;
	public Vector2 ScaleB = Vector2.zero;
	/// <summary>
	/// B is the value restored on each start, so repeated AddAToBOnStart calls do not add up.
	/// </summary>
	private Vector2 OriginalScaleB = Vector2.zero;

	public bool AnimateFromBToA = true;

	public int StartAnimationAfterFrame;
	/// <summary>
	/// -1 is idle; a start or trigger sets 0, and each fixed step adds one.
	/// </summary>
	private int AnimationClock = -1;
	public int AnimationFrames = 15;
	public TweenName TheTweenName = TweenName.LinearTween;

	public bool DrawOnStart;
	public bool HideUntilAnimation;

	public bool DestroyComponentOnFinish = true;

	private int AddOrSubtractDirectionMultiplier;

	public void TriggerIdFromSendMessage (string RecivedTriggerId)
	{
		for (var i = 0; i < TriggerIds.Length; i++) {
			if (RecivedTriggerId == TriggerIds [i]) {
				AnimationClock = 0;
				SetStartVariables ();
			}
		}
	}

	/// <summary>
	/// Replaces each component that is exactly zero with 0.001, so (0, 2, 0) becomes (0.001, 2,
	/// 0.001) and the scale never collapses to zero.
	/// </summary>
	public Vector3 Vector3NeverZero (Vector3 TheVector3)
	{
		TheVector3.x = TheVector3.x != 0 ? TheVector3.x : 0.001f;
		TheVector3.y = TheVector3.y != 0 ? TheVector3.y : 0.001f;
		TheVector3.z = TheVector3.z != 0 ? TheVector3.z : 0.001f;	
		return TheVector3;
	}

	public void MyAnchorAtCenterMiddle ()
	{
		var MyRectTransform = (RectTransform)GetComponent (typeof(RectTransform));
		Rect MyRect = MyRectTransform.rect;
		MyRectTransform.anchorMin = new Vector2 (0.5f, 0.5f);
		MyRectTransform.anchorMax = new Vector2 (0.5f, 0.5f);
		MyRectTransform.sizeDelta = new Vector2 (MyRect.width, MyRect.height);
	}

	public void SetGameObjectToAnimate (GameObject NewGameObjectToAnimate)
	{
		GameObjectToAnimate = NewGameObjectToAnimate;
		GameObjectToAnimateRectTransformComponent = GameObjectToAnimate.GetComponent (typeof(RectTransform)) as RectTransform;
	}

	public void Start ()
	{
		if (GameObjectToAnimate == null)
			GameObjectToAnimate = this.gameObject;

		if (AnchorAtCenterMiddleOnStart) {
			var MyUiSetAnchorOnStart = (UiSetAnchorOnStart)GameObjectToAnimate.GetComponent (typeof(UiSetAnchorOnStart));
			if (MyUiSetAnchorOnStart)
				MyUiSetAnchorOnStart.AnchorAtCenterMiddle ();
			else
				MyAnchorAtCenterMiddle ();
		}

		AnimationClock = StartAnimationOnStart ? 0 : AnimationClock;

		GameObjectToAnimateRectTransformComponent = GameObjectToAnimate.GetComponent (typeof(RectTransform)) as RectTransform;
		OriginalScaleB = ScaleB;
		// SetAToScaleOnStart reads the scale once, here, before HideUntilAnimation shrinks it.
		if (SetAToScaleOnStart)
			ScaleA = GameObjectToAnimateRectTransformComponent.localScale;
		
		SetStartVariables ();
		
		if (DrawOnStart || HideUntilAnimation) {
			if (HideUntilAnimation)
				GameObjectToAnimateRectTransformComponent.localScale = Vector3NeverZero (Vector3.zero);
			else
				DrawTransform ();
		}
	}

	public void SetStartVariables ()
	{
		ScaleB = OriginalScaleB;

		// ScaleA is not re-read on a trigger, so B is rebuilt from the A fixed in Start.
		if (AddAToBOnStart)
			ScaleB += ScaleA;
	}

	public void FixedUpdate ()
	{
		StepFrame ();
	}

	public void StepFrame ()
	{
		if (AnimationClock == -1)
			return;
		
		if (AnimationClock >= StartAnimationAfterFrame) {
			DrawTransform ();
			// With StartAnimationAfterFrame 2 and AnimationFrames 10, drawing runs from clock 2 to
			// 13, with the last frames clamped at 10.
			if (AnimationClock > StartAnimationAfterFrame + AnimationFrames) {
				if (DestroyComponentOnFinish)
					Destroy (this);
				// -2 becomes -1, idle, after the increment below.
				AnimationClock = -2;
			}
		}
		AnimationClock++;
	}

	public void DrawTransform ()
	{
		float CurrentFrame = Mathf.Clamp (AnimationClock - StartAnimationAfterFrame, 0, AnimationFrames);
		float MyRange = TweeningFunction.EaseFloat (TheTweenName, CurrentFrame, 0.0f, 1.0f, AnimationFrames);
		MyRange = AnimateFromBToA ? MyRange : 1 - MyRange;
		Vector3 GameObjectToAnimateScale = Vector3.zero;
		// MyRange is A's weight: at 0.25 with A (1,1) and B (0,0), the scale is (0.25, 0.25).
		GameObjectToAnimateScale.x = ScaleA.x * MyRange + ScaleB.x * (1 - MyRange);
		GameObjectToAnimateScale.y = ScaleA.y * MyRange + ScaleB.y * (1 - MyRange);
		GameObjectToAnimateScale.z = 1;
		GameObjectToAnimateRectTransformComponent.localScale = Vector3NeverZero (GameObjectToAnimateScale);
	}
}
