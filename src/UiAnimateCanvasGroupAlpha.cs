/*
 * Fades a CanvasGroup's alpha between AlphaA and AlphaB over FixedUpdate steps, started in Start
 * or by a matching trigger id. Start caches the CanvasGroup and the authored AlphaB,
 * SetStartVariables derives the endpoints, and StepFrame advances a shared frame clock that
 * DrawTransform turns into an eased blend. The clock is -1 while idle, counts from 0 once started,
 * and is set to -2 at the end so the increment leaves it idle again.
 */
using UnityEngine;
using System;

[System.Serializable]
public class UiAnimateCanvasGroupAlpha : MonoBehaviour {
	public GameObject GameObjectToAnimate;
	private CanvasGroup CanvasGroupComponent;
	public bool StartAnimationOnStart;
	public String[] TriggerIds;
	public bool SetAToAlphaOnStart;
	public float AlphaA;
	public float AlphaB;
	private float OriginalAlphaB;
	public bool AddAToBOnStart;
	public bool AnimateFromBToA;
	public int StartAnimationAfterFrame;
	private int AnimationClock;
	public int AnimationFrames;
	public TweenName TheTweenName;
	public bool DrawOnStart;
	public bool HideUntilAnimation;
	public bool DestroyComponentOnFinish;
	private int AddOrSubtractDirectionMultiplier;
	
	public UiAnimateCanvasGroupAlpha() {
		this.AlphaA = 1;
		this.AnimateFromBToA = true;
		this.AnimationClock = -1;
		this.AnimationFrames = 15;
		this.TheTweenName = TweenName.LinearTween;
		this.DestroyComponentOnFinish = true;
	}

	public void TriggerIdFromSendMessage(String RecivedTriggerId) {
		 for (var a = 0;a < TriggerIds.Length;a++) {
			// A match restarts the clock and recomputes the endpoints, so a retrigger mid-fade
			// starts over from the current alpha when SetAToAlphaOnStart is set.
			if (RecivedTriggerId == TriggerIds[a]) {
				AnimationClock = 0;
				SetStartVariables();
			}
		}
	}

	public void SetGameObjectToAnimate(GameObject NewGameObjectToAnimate) {
		 GameObjectToAnimate = NewGameObjectToAnimate;
	}

	public void Start() {
		if (!GameObjectToAnimate)	GameObjectToAnimate = this.gameObject;
		AnimationClock = StartAnimationOnStart ? 0 : AnimationClock;
		CanvasGroupComponent = GameObjectToAnimate.GetComponent(typeof(CanvasGroup)) as CanvasGroup;
		// Must run before SetStartVariables, which restores AlphaB from this copy so
		// AddAToBOnStart adds AlphaA once per start instead of piling up.
		OriginalAlphaB = AlphaB;
		SetStartVariables();
		if (DrawOnStart || HideUntilAnimation) {
			if (HideUntilAnimation) {
				CanvasGroupComponent.alpha = 0;
			}else {
				DrawTransform(); 
			}
		}
	}

	public void SetStartVariables() {
		AlphaB = OriginalAlphaB;
		float CurrentAlpha;
		CurrentAlpha = CanvasGroupComponent.alpha;
		if (SetAToAlphaOnStart) {
			AlphaA = CurrentAlpha;
		}
		if (AddAToBOnStart) {
			AlphaB += AlphaA;
		}
	}

	public void FixedUpdate() {
		StepFrame();
	}

	public void StepFrame() {
		if (AnimationClock == -1) return;
		if (AnimationClock >= StartAnimationAfterFrame) {
			DrawTransform();
			// Ends one step after the clamped clock reaches AnimationFrames: with no delay and 15
			// frames it draws at clocks 0 through 16.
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
		TimeIndex = AnimateFromBToA == false ? 1 - TimeIndex : TimeIndex;
		float NewAlpha = 0;
		// With AlphaA 1, AlphaB 0 and weight 0.25 this gives an alpha of 0.25.
		NewAlpha = (AlphaA * TimeIndex) + (AlphaB * (1 - TimeIndex));
		CanvasGroupComponent.alpha = NewAlpha;

	}
}
