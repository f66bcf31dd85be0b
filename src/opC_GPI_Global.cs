using UnityEngine;

[System.Serializable]
public class opC_GPI_Global : MonoBehaviour {
	
	/// <summary>
	/// -1 left, 0 none or both, 1 right; set each frame by opC_GPI_Handler.
	/// </summary>
	[System.NonSerialized]
	public static float RawInputHorizontal;
	
	/// <summary>
	/// 1 while button A is held, else 0.
	/// </summary>
	[System.NonSerialized]
	public static int RawInputButtonOne;
	
}
