/*
 * Animates local scale in x and y between ScaleA and ScaleB over a fixed number of FixedUpdate
 * steps, and sets z to 1 on every draw. Awake saves the inspector ScaleB as a factor. Init, called
 * from Awake, Start or both, resolves the target, may hide the object or draw its first pose, and
 * may call Execute. Execute re-reads the scales and resets the clock to 0, and matching trigger
 * ids call it as well. StepFrame then draws on each step until the run ends and the component is
 * destroyed or goes idle.
 */
using UnityEngine;

[System.Serializable]
public class AnimateLocalscale_v2 : MonoBehaviour
{
    public bool InitOnAwake;
    public bool InitOnStart;
    public bool ExecuteOnInit;
    public string[] TriggerIds;
    public GameObject GameObjectToAnimate;
    public bool SetAToInitScale;
    public bool SetAToExecScale;
    public Vector2 ScaleA = Vector3.one;
    public bool BIsFactorOfA = true;
    private Vector2 BAsFactor;
    public bool SetBToExecScale;
    public Vector2 ScaleB = Vector2.zero;
    private Vector2 InitScaleB;
    public bool AnimateFromBToA = true;
    public int StartAnimationAfterFrame;
    private int AnimationClock = -1;
    public int AnimationFrames = 15;
    public TweenName TheTweenName = TweenName.LinearTween;
    public bool DrawOnStart;
    public bool HideUntilAnimation;
    public bool DestroyComponentOnFinish = true;
    private int AddOrSubtractDirectionMultiplier;

    /// <summary>
    /// These are defaults for new components: Init runs from Start and starts the run straight
    /// away.
    /// </summary>
    public AnimateLocalscale_v2()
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
        // BAsFactor keeps the inspector value, saved once before any Init, so Init and Execute
        // recompute ScaleB from a changed ScaleA and never from an already scaled B.
        BAsFactor = ScaleB;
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
        if (SetAToInitScale)
            ScaleA = GameObjectToAnimate.transform.localScale;
        // B becomes A scaled per axis by the saved factor. For example, A (2,3) with factor
        // (0.5,0) gives B (1,0). With the default ScaleB of zero, B is zero.
        if (BIsFactorOfA)
            ScaleB = Vector2.Scale(ScaleA, BAsFactor);
        // The hide step writes a zero scale before Execute runs. So with ExecuteOnInit, a
        // SetAToExecScale or SetBToExecScale read inside the same Init picks up that zero scale.
        if (DrawOnStart || HideUntilAnimation)
            if (HideUntilAnimation)
                GameObjectToAnimate.transform.localScale = Vector3NeverZero(Vector3.zero);
            else
                DrawTransform();
        if (ExecuteOnInit)
            Execute();
    }

    public virtual void Execute()
    {
        if (SetAToExecScale)
            ScaleA = GameObjectToAnimate.transform.localScale;
        if (BIsFactorOfA)
            ScaleB = Vector2.Scale(ScaleA, BAsFactor);
        // This runs last, so the current scale replaces any B computed from the factor. Only x and
        // y are kept.
        if (SetBToExecScale)
            ScaleB = GameObjectToAnimate.transform.localScale;
        AnimationClock = 0;
    }

    public virtual Vector3 Vector3NeverZero(Vector3 TheVector3)
    {
        // The vector is returned unchanged, so zero components reach the transform as they are.
        return TheVector3;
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
            // After the delay, a run draws AnimationFrames + 2 times. With a delay of 3 and 15
            // frames, clocks 3 to 19 draw, clock 19 ends the run, and the increment leaves the
            // clock at -1.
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
        // A tweenStep of 1 gives ScaleA, and 0 gives ScaleB. When AnimateFromBToA is false, the
        // weights swap.
        tweenStep = AnimateFromBToA ? tweenStep : (1 - tweenStep);
        var tweenedScale = Vector3.zero;
        tweenedScale.x = (ScaleA.x * tweenStep) + (ScaleB.x * (1 - tweenStep));
        tweenedScale.y = (ScaleA.y * tweenStep) + (ScaleB.y * (1 - tweenStep));
        tweenedScale.z = 1;
        GameObjectToAnimate.transform.localScale = Vector3NeverZero(tweenedScale);
    }
}
