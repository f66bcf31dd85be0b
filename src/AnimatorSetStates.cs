/*
 * Applies named sets of Animator parameters in one call. Each AnimatorValue bundles int, float and
 * bool parameters, a ground speed and an optional state to crossfade to. TriggerIdFromSendMessage
 * maps four trigger strings to the first four entries. SetAnimatorValues writes that entry's speed
 * to the shared scenery handler, sets every parameter and then starts the crossfade.
 */
using UnityEngine;

[System.Serializable]
public class AnimatorInt
{

    public string TheName;
    public int TheInt;
}
[System.Serializable]
public class AnimatorFloat
{

    public string TheName;
    public float TheFloat;
}
[System.Serializable]
public class AnimatorBoolean
{

    public string TheName;
    public bool TheBoolean;
}
[System.Serializable]
public class AnimatorValue
{

    public AnimatorInt[] TheInts;
    public AnimatorFloat[] TheFloats;
    public AnimatorBoolean[] TheBooleans;
    public float GroundSpeed;
    public string CrossfadeTo;
	/// <summary>
	/// Passed to CrossFade as its transition duration, which the Animator reads as a normalized
	/// value, not seconds.
	/// </summary>
	public float CrossfadeSpeed = 0.3f;
}
[System.Serializable]
public class AnimatorSetStates : MonoBehaviour
{
	private Animator TheAnimator;
	public AnimatorValue[] AnimatorValues;
    //___________
    public void Awake()
    {
        // Looked up once in Awake; every setter below assumes this object has an Animator.
        TheAnimator = GetComponent("Animator") as Animator;
    }
    //___________
    public void TriggerIdFromSendMessage(string RecivedTriggerId)
    {
        // Any other string is ignored. Entries past index 3 can only be reached by calling
        // SetAnimatorValues directly.
        switch (RecivedTriggerId)
        {
            case "StartAnimationOne":
                SetAnimatorValues(0);
                break;
            case "StartAnimationTwo":
                SetAnimatorValues(1);
                break;
            case "StartAnimationThree":
                SetAnimatorValues(2);
                break;
            case "StartAnimationFour":
                SetAnimatorValues(3);
                break;
        }

    }
    //___________
    public void SetAnimatorValues(int TheIndex)
    {
        AnimatorInt[] TheInts = AnimatorValues[TheIndex].TheInts;
        AnimatorFloat[] TheFloats = AnimatorValues[TheIndex].TheFloats;
        AnimatorBoolean[] TheBooleans = AnimatorValues[TheIndex].TheBooleans;
        // Goes to the handler MovingSceneryHandler registers in its Awake, which then eases toward
        // this speed rather than jumping to it.
        GlobalVariables.MovingSceneryHandlerScript.Speed = AnimatorValues[TheIndex].GroundSpeed;
		int i;
		for (i = 0; i<TheInts.Length; i++){
				var TheValue = TheInts[i];
				TheAnimator.SetInteger(TheValue.TheName,TheValue.TheInt);
		}
        for (i = 0; i<TheFloats.Length; i++){
				TheAnimator.SetFloat(TheFloats[i].TheName,TheFloats[i].TheFloat);
		}
        for (i = 0; i<TheBooleans.Length; i++){
				TheAnimator.SetBool(TheBooleans[i].TheName,TheBooleans[i].TheBoolean);
		}

		// An empty or null CrossfadeTo only sets parameters and forces no state change.
		if (!string.IsNullOrEmpty(AnimatorValues[TheIndex].CrossfadeTo)){
				// Layer -1 lets the Animator find the layer that holds the state; it starts at time 0.
				TheAnimator.CrossFade(AnimatorValues[TheIndex].CrossfadeTo,AnimatorValues[TheIndex].CrossfadeSpeed,-1,0.0f);
		}
    }
}
