/*
 * Animates a GameObject's local scale in x and y between two sizes over a fixed number of
 * FixedUpdate steps, and sets z to 1 on every draw. Start resolves the target, saves the starting
 * A and B, and may hide the object or draw its first pose. StartAnimationOnStart or a matching
 * trigger id sets the clock to 0. Each FixedUpdate then advances the clock and blends A and B
 * through DrawTransform. SetStartVariables runs on every start and rebuilds A and B from the saved
 * values, so repeated starts never stack offsets.
 */
using UnityEngine;

[System.Serializable]
public class AnimateLocalscale : MonoBehaviour
{
    public GameObject GameObjectToAnimate;
    public bool StartAnimationOnStart;
    public string[] TriggerIds;
    public bool SetAToScaleOnStart;
    public Vector2 ScaleA = Vector3.one;
    private Vector2 OriginalScaleA = Vector3.one;
    public bool AddAToBOnStart;
    public Vector2 ScaleB = Vector2.zero;
    private Vector2 OriginalScaleB = Vector2.zero;
    public bool AnimateFromBToA = true;
    public int StartAnimationAfterFrame;
    /// <summary>
    /// -1 means idle, and 0 or more counts steps since the start. StepFrame writes -2 when the run
    /// ends, and its own increment then brings the clock back to -1.
    /// </summary>
    private int AnimationClock = -1;
    public int AnimationFrames = 15;
    public TweenName TheTweenName = TweenName.LinearTween;
    public bool DrawOnStart;
    public bool HideUntilAnimation;
    public bool DestroyComponentOnFinish = true;
    private int AddOrSubtractDirectionMultiplier;

    public virtual void TriggerIdFromSendMessage(string RecivedTriggerId)
    {
        // Each matching entry restarts from clock 0, so an id listed twice only restarts the run
        // twice in one call.
        for (int i = 0; i < TriggerIds.Length; i++)
        {
            if (RecivedTriggerId == TriggerIds[i])
            {
                AnimationClock = 0;
                SetStartVariables();
            }
        }
    }

    public virtual Vector3 Vector3NeverZero(Vector3 TheVector3)
    {
        // Very strange bug: If any falue equals zero the renderer dissapears for the rest of the scene.
        TheVector3.x = (TheVector3.x != 0f) ? TheVector3.x : 0.001f;
        TheVector3.y = (TheVector3.y != 0f) ? TheVector3.y : 0.001f;
        TheVector3.z = (TheVector3.z != 0f) ? TheVector3.z : 0.001f;
        return TheVector3;
    }

    public virtual void Start()
    {
        if (GameObjectToAnimate == null)
            GameObjectToAnimate = gameObject;
        AnimationClock = StartAnimationOnStart ? 0 : -1;
        // Saved so SetStartVariables restores the inspector ScaleB, and ScaleA as it was at Start
        // (before HideUntilAnimation shrinks it), on every start.
        OriginalScaleA = SetAToScaleOnStart ? (Vector2)GameObjectToAnimate.transform.localScale : ScaleA;
        OriginalScaleB = ScaleB;
        SetStartVariables();
        if (DrawOnStart || HideUntilAnimation)
            if (HideUntilAnimation)
                GameObjectToAnimate.transform.localScale = Vector3NeverZero(Vector3.zero);
            else
                DrawTransform();
    }

    public virtual void SetStartVariables()
    {
        ScaleA = OriginalScaleA;
        ScaleB = OriginalScaleB;
        if (AddAToBOnStart)
            ScaleB += ScaleA;
    }

    public virtual void FixedUpdate()
    {
        StepFrame();
    }

    public virtual void StepFrame()
    {
        if (AnimationClock == -1)
            return;
        if (AnimationClock >= StartAnimationAfterFrame)
        {
            DrawTransform();
            // With a delay of 0 and 15 frames, clocks 0 to 16 all draw. At clock 16 the index
            // clamps to 15 and the run ends.
            if (AnimationClock > StartAnimationAfterFrame + AnimationFrames)
            {
                if (DestroyComponentOnFinish)
                    Destroy(this);
                AnimationClock = -2;
            }
        }
        AnimationClock++;
    }

    public virtual void DrawTransform()
    {
        // A clock before the delay or past the end clamps into 0..AnimationFrames, so those draws
        // show the first or last pose.
        float doubleTimeIndex = Mathf.Clamp(AnimationClock - StartAnimationAfterFrame, 0, AnimationFrames);
        float tweenStep = TweeningFunction.EaseFloat(TheTweenName, doubleTimeIndex, 0f, 1f, AnimationFrames);
        // A tweenStep of 1 gives exactly A, and 0 gives exactly B. When AnimateFromBToA is false,
        // the weights swap. For example, A x 1, B x 0 and tweenStep 0.25 give x 0.25.
        tweenStep = AnimateFromBToA ? tweenStep : (1 - tweenStep);
        var tweenedScale = Vector3.zero;
        tweenedScale.x = (ScaleA.x * tweenStep) + (ScaleB.x * (1 - tweenStep));
        tweenedScale.y = (ScaleA.y * tweenStep) + (ScaleB.y * (1 - tweenStep));
        tweenedScale.z = 1;
        GameObjectToAnimate.transform.localScale = Vector3NeverZero(tweenedScale);
    }
}
