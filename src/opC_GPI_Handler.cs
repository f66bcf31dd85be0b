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
		opC_GPI_Global.RawInputHorizontal = (ButtonRight.IsPressed ? 1 : 0) - (ButtonLeft.IsPressed ? 1 : 0);
		opC_GPI_Global.RawInputButtonOne = ButtonA.IsPressed ? 1 : 0;
	}
	
}
