/*
 * Turns a RectTransform's local Euler angles from one vector to another over a set number of
 * FixedUpdate steps, weighting the two with a named tween. Start picks the target, using its own
 * object when none is set, and may anchor it at the centre. It then caches the target's
 * RectTransform, saves the inspector rotations and derives the start values; a matching trigger id
 * restarts the run the same way. AnimationClock drives everything: -1 is idle, and each fixed step
 * draws and then counts up. After the last frame the component may destroy itself, and the clock
 * returns to idle.
 */
using UnityEngine;

[System.Serializable]
public class UiAnimateRotation : MonoBehaviour
{
	public GameObject GameObjectToAnimate;
	private RectTransform GameObjectToAnimateRectTransformComponent;

	public bool StartAnimationOnStart;
	public string[] TriggerIds;

	public bool AnchorAtCenterMiddleOnStart = true;

	public bool SetAToRotationOnStart;
	public Vector3 RotationA = Vector3.zero;
	private Vector3 OriginalRotationA = Vector3.zero;

	public bool AddAToBOnStart;
	public Vector3 RotationB = Vector3.zero;
	private Vector3 OriginalRotationB = Vector3.zero;
	public bool AnimateFromBToA = true;

	public int StartAnimationAfterFrame;
	/// <summary>
	/// -1 means idle; a start or trigger sets 0, and each fixed step adds one from there.
	/// </summary>
	private int AnimationClock = -1;
	public int AnimationFrames = 15;
	public TweenName TheTweenName = TweenName.LinearTween;

	public bool DrawOnStart;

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

	public void MyAnchorAtCenterMiddle ()
	{
		// Works on this component's own RectTransform, not on GameObjectToAnimate.
		var MyRectTransform = (RectTransform)GetComponent (typeof(RectTransform));
		Rect MyRect = MyRectTransform.rect;
		MyRectTransform.anchorMin = new Vector2 (0.5f, 0.5f);
		MyRectTransform.anchorMax = new Vector2 (0.5f, 0.5f);
		// With both anchors on one point, sizeDelta is the full size, so copying the current rect
		// keeps the width and height unchanged.
		MyRectTransform.sizeDelta = new Vector3 (MyRect.width, MyRect.height);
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
		// RotationA and RotationB are kept so that each restart begins from the inspector values and
		// not from values changed by an earlier run.
		OriginalRotationA = RotationA;
		OriginalRotationB = RotationB;

		SetStartVariables ();

		if (DrawOnStart)
			DrawTransform ();
	}

	public void SetStartVariables ()
	{
		RotationA = OriginalRotationA;
		RotationB = OriginalRotationB;
		// Needs the cached RectTransform, so Start or SetGameObjectToAnimate must run before a
		// trigger calls this.
		Vector3 GameObjectToAnimateRotation = GameObjectToAnimateRectTransformComponent.localEulerAngles;
		if (SetAToRotationOnStart)
			RotationA = GameObjectToAnimateRotation;
		// Makes B an offset from A: A (0,0,90) and B (0,0,45) give B (0,0,135).
		if (AddAToBOnStart)
			RotationB += RotationA;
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
			// With StartAnimationAfterFrame 0 and AnimationFrames 15, frames draw at clocks 0 to
			// 16 and the run ends at 16, where the clamp holds the frame at 15.
			if (AnimationClock > StartAnimationAfterFrame + AnimationFrames) {
				if (DestroyComponentOnFinish)
					Destroy (this);
				// -2 plus the increment below leaves the clock at -1, idle.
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
		Vector3 GameObjectToAnimateRotation = Vector3.zero;
		// Each angle is blended on its own, with no wrap at 360: A 350 and B 10 at weight 0.5 give
		// 180, not 0.
		GameObjectToAnimateRotation.x = RotationA.x * MyRange + RotationB.x * (1 - MyRange);
		GameObjectToAnimateRotation.y = RotationA.y * MyRange + RotationB.y * (1 - MyRange);
		GameObjectToAnimateRotation.z = RotationA.z * MyRange + RotationB.z * (1 - MyRange);
		GameObjectToAnimateRectTransformComponent.localEulerAngles = GameObjectToAnimateRotation;
	}
}
