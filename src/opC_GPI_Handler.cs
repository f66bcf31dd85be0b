using UnityEngine;

/// <summary>
/// Turns the on-screen gamepad buttons into raw input each frame.
/// </summary>
[System.Serializable]
public class opC_GPI_Handler : MonoBehaviour {
	
	public opC_U_ButtonPressed ButtonLeft;
	
	public opC_U_ButtonPressed ButtonRight;
	
	public opC_U_ButtonPressed ButtonA;
	
	public void Update (){
		opC_GPI_Global.RawInputHorizontal = (IsPressed(ButtonRight) ? 1 : 0) - (IsPressed(ButtonLeft) ? 1 : 0);
		opC_GPI_Global.RawInputButtonOne = IsPressed(ButtonA) ? 1 : 0;
	}
	
	// A missing button counts as not pressed.
	private bool IsPressed (opC_U_ButtonPressed TheButton){
		return TheButton && TheButton.IsPressed;
	}
	
}
