/*
 * Moves a GameObject's local position between PositionA and PositionB over a fixed number of
 * FixedUpdate steps. Awake saves the inspector PositionB. Init, called from Awake, Start or both,
 * resolves the target, may draw the first pose and may call Execute. Execute, which matching
 * trigger ids also call, resets the clock to 0 and rebuilds A and B. StepFrame then blends the two
 * positions on each step until the run ends.
 */
using UnityEngine;

[System.Serializable]
public class AnimatePosition_v2 : MonoBehaviour
{
    public bool InitOnAwake;
    public bool InitOnStart;
    public bool ExecuteOnInit;
    public string[] TriggerIds;
    public GameObject GameObjectToAnimate;
    public bool SetAToPositionOnStart;
    public Vector3 PositionA = Vector3.zero;
    public Vector3 PositionB = Vector3.zero;
    private Vector3 OriginalPositionB = Vector3.zero;
    public bool AddAToBOnStart;
    public bool AnimateFromBToA = true;
    public int StartAnimationAfterFrame;
    private int AnimationClock = -1;
    public int AnimationFrames = 15;
    public TweenName TheTweenName = TweenName.LinearTween;
    public bool DrawOnStart;
    public bool DestroyComponentOnFinish = true;
    private int AddOrSubtractDirectionMultiplier;

    /// <summary>
    /// These are defaults for new components: Init runs from Start and starts the run straight
    /// away.
    /// </summary>
    public AnimatePosition_v2()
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
        // Saved once, before any Init, so repeated starts with AddAToBOnStart rebuild B from the
        // inspector value instead of adding A again and again, even when Init runs twice.
        OriginalPositionB = PositionB;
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
        // The clock is still -1 at this point, and DrawTransform clamps the index to 0. So this
        // shows the first pose before any run starts.
        if (DrawOnStart)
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
        // With SetAToPositionOnStart, A is the position at the moment Execute runs. If Init has
        // just drawn the first pose, that is the pose that gets read.
        SetStartVariables();
    }

    public virtual void SetStartVariables()
    {
        PositionB = OriginalPositionB;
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
        // A tweenStep of 1 gives A, and 0 gives B. When AnimateFromBToA is false, the weights
        // swap.
        tweenStep = AnimateFromBToA ? tweenStep : (1 - tweenStep);
        var tweenedPosition = Vector3.zero;
        tweenedPosition.x = (PositionA.x * tweenStep) + (PositionB.x * (1 - tweenStep));
        tweenedPosition.y = (PositionA.y * tweenStep) + (PositionB.y * (1 - tweenStep));
        tweenedPosition.z = (PositionA.z * tweenStep) + (PositionB.z * (1 - tweenStep));
        GameObjectToAnimate.transform.localPosition = tweenedPosition;
    }
}
