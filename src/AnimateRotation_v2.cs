/*
 * Rotates a GameObject by blending local Euler angles between RotationA and RotationB over a fixed
 * number of FixedUpdate steps. Awake saves the inspector RotationB. Init, called from Awake, Start
 * or both, resolves the target, may draw the first pose and may call Execute. Execute, which
 * matching trigger ids also call, resets the clock to 0 and rebuilds A and B. StepFrame then
 * writes the blended angles on each step until the run ends.
 */
using UnityEngine;

[System.Serializable]
public class AnimateRotation_v2 : MonoBehaviour
{
    public bool InitOnAwake;
    public bool InitOnStart;
    public bool ExecuteOnInit;
    public string[] TriggerIds;
    public GameObject GameObjectToAnimate;
    public bool SetAToRotationOnStart;
    public Vector3 RotationA = Vector3.zero;
    public bool AddAToBOnStart;
    public Vector3 RotationB = Vector3.zero;
    private Vector3 OriginalRotationB = Vector3.zero;
    public bool AnimateFromBToA = true;
    public int StartAnimationAfterFrame;
    private int AnimationClock = -1;
    public int AnimationFrames = 15;
    public TweenName TheTweenName = TweenName.LinearTween;
    public bool DrawOnInit;
    public bool DestroyComponentOnFinish = true;
    private int AddOrSubtractDirectionMultiplier;

    /// <summary>
    /// These are defaults for new components: Init runs from Start and starts the run straight
    /// away.
    /// </summary>
    public AnimateRotation_v2()
    {
        InitOnStart = true;
        ExecuteOnInit = true;
    }

    public virtual void TriggerIdFromSendMessage(string RecivedTriggerId)
    {
        for (int i = 0; i < TriggerIds.Length; i++)
            if (RecivedTriggerId == TriggerIds[i])
                Execute();
    }

    public virtual void Awake()
    {
        // Saved once, before any Init, so each start rebuilds B from the inspector value rather
        // than accumulating A, even when Init runs on Awake and again on Start.
        OriginalRotationB = RotationB;
        if (InitOnAwake)
            Init();
    }

    public virtual void Start()
    {
        if (InitOnStart)
            Init();
    }

    public virtual void Init()
    {
        if (GameObjectToAnimate == null)
            GameObjectToAnimate = gameObject;
        // The clock is still -1 here, and DrawTransform clamps the index to 0, so this writes the
        // first pose before any run starts.
        if (DrawOnInit)
        {
            SetStartVariables();
            DrawTransform();
        }
        if (ExecuteOnInit)
            Execute();
    }

    public virtual void Execute()
    {
        AnimationClock = 0;
        // With SetAToRotationOnStart, A is the rotation at the moment Execute runs. Angles come
        // back in the range 0 to 360, so a -10 reads back as 350.
        SetStartVariables();
    }

    public virtual void SetStartVariables()
    {
        RotationB = OriginalRotationB;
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
            // With a delay of 0 and 15 frames, clocks 0 to 16 draw, and clock 16 ends the run.
            // Setting the clock to -2 then incrementing leaves it idle at -1.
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
