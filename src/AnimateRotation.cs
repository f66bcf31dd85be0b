/*
 * Rotates a GameObject by blending local Euler angles between RotationA and RotationB over a fixed
 * number of FixedUpdate steps. Start resolves the target, saves the inspector RotationB and calls
 * SetStartVariables. StartAnimationOnStart or a matching trigger id sets the clock to 0, and
 * StepFrame then writes the blended angles on each step until the run ends.
 */
using UnityEngine;

[System.Serializable]
public class AnimateRotation : MonoBehaviour
{
    public GameObject GameObjectToAnimate;
    public bool StartAnimationOnStart;
    public string[] TriggerIds;
    public bool SetAToRotationOnStart;
    public Vector3 RotationA = Vector3.zero;
    public bool AddAToBOnStart;
    public Vector3 RotationB = Vector3.zero;
    private Vector3 OriginalRotationB = Vector3.zero;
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
        OriginalRotationB = RotationB;
        SetStartVariables();
        if (DrawOnStart)
            DrawTransform();
    }

    public virtual void SetStartVariables()
    {
        RotationB = OriginalRotationB;
        // Unity reports localEulerAngles in the range 0 to 360, so an angle set as -10 reads back
        // as 350. The read happens on every restart.
        Vector3 tempRotationA = GameObjectToAnimate.transform.localEulerAngles;
        if (SetAToRotationOnStart)
            RotationA = tempRotationA;
        if (AddAToBOnStart)
            RotationB += RotationA;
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
            // With a delay of 0 and 15 frames, clocks 0 to 16 draw, and clock 16 ends the run with
            // the index clamped to 15.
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
        tweenStep = AnimateFromBToA ? tweenStep : (1 - tweenStep);
        Vector3 tweenedPosition = Vector3.zero;
        // Angles blend as plain numbers. Going from a y of 10 to 350 passes through 180, so the
        // object turns 340 degrees.
        tweenedPosition.x = (RotationA.x * tweenStep) + (RotationB.x * (1 - tweenStep));
        tweenedPosition.y = (RotationA.y * tweenStep) + (RotationB.y * (1 - tweenStep));
        tweenedPosition.z = (RotationA.z * tweenStep) + (RotationB.z * (1 - tweenStep));
        GameObjectToAnimate.transform.localEulerAngles = tweenedPosition;
    }
}
