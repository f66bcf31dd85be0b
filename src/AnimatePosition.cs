/*
 * Moves a GameObject's local position between PositionA and PositionB over a fixed number of
 * FixedUpdate steps. Start resolves the target, saves the inspector PositionB and calls
 * SetStartVariables. StartAnimationOnStart or a matching trigger id sets the clock to 0, and
 * StepFrame then blends the two positions on each step until the run ends.
 */
using UnityEngine;

[System.Serializable]
public class AnimatePosition : MonoBehaviour
{
    public GameObject GameObjectToAnimate;
    public bool StartAnimationOnStart;
    public string[] TriggerIds;
    public bool SetAToPositionOnStart;
    public Vector3 PositionA = Vector3.zero;
    public Vector3 PositionB = Vector3.zero;
    private Vector3 OriginalPositionB = Vector3.zero;
    public bool AddAToBOnStart;
    public bool AnimateFromBToA = true;
    public int StartAnimationAfterFrame;
    /// <summary>
    /// -1 means idle, and 0 or more counts steps. On finish the clock is set to -2, which the
    /// increment turns back into -1.
    /// </summary>
    private int AnimationClock = -1;
    public int AnimationFrames = 15;
    public TweenName TheTweenName = TweenName.LinearTween;
    public bool DrawOnStart;
    public bool DestroyComponentOnFinish = true;
    private int AddOrSubtractDirectionMultiplier;

    public virtual void TriggerIdFromSendMessage(string RecivedTriggerId)
    {
        for (int i = 0; i < TriggerIds.Length; i++)
        {
            if (RecivedTriggerId == TriggerIds[i])
            {
                AnimationClock = 0;
                SetStartVariables();
            }
        }
    }

    public virtual void Start()
    {
        if (GameObjectToAnimate == null)
            GameObjectToAnimate = gameObject;
        AnimationClock = StartAnimationOnStart ? 0 : -1;
        OriginalPositionB = PositionB;
        SetStartVariables();
        if (DrawOnStart)
            DrawTransform();
    }

    public virtual void SetStartVariables()
    {
        PositionB = OriginalPositionB;
        // The position is read again on every restart. So with SetAToPositionOnStart, A is where
        // the object is when triggered, not where it was at Start.
        Vector3 tempPositionA = GameObjectToAnimate.transform.localPosition;
        if (SetAToPositionOnStart)
            PositionA = tempPositionA;
        if (AddAToBOnStart)
            PositionB += PositionA;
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
            // With a delay of 0 and 15 frames, clocks 0 to 16 draw, the last index clamps to 15,
            // and clock 16 ends the run.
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
        float doubleTimeIndex = Mathf.Clamp(AnimationClock - StartAnimationAfterFrame, 0, AnimationFrames);
        float tweenStep = TweeningFunction.EaseFloat(TheTweenName, doubleTimeIndex, 0f, 1f, AnimationFrames);
        // Each axis is A times tweenStep plus B times (1 - tweenStep). A tweenStep of 0.5 places
        // the object halfway between them.
        tweenStep = AnimateFromBToA ? tweenStep : (1 - tweenStep);
        var tweenedPosition = Vector3.zero;
        tweenedPosition.x = (PositionA.x * tweenStep) + (PositionB.x * (1 - tweenStep));
        tweenedPosition.y = (PositionA.y * tweenStep) + (PositionB.y * (1 - tweenStep));
        tweenedPosition.z = (PositionA.z * tweenStep) + (PositionB.z * (1 - tweenStep));
        GameObjectToAnimate.transform.localPosition = tweenedPosition;
    }
}
