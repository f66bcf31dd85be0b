using UnityEngine;

[System.Serializable]
public class opC_Sel_Global : MonoBehaviour {
	
	/// <summary>
	/// Static selector handler; it registers itself in Awake.
	/// </summary>
	[System.NonSerialized]
	public static opC_Sel_Handler opC_Sel_HandlerScript;
	
}
