using UnityEngine;

[System.Serializable]
public class opC_Puz_Global : MonoBehaviour {
	
	/// <summary>
	/// Static puzzle handler; it registers itself in Awake.
	/// </summary>
	[System.NonSerialized]
	public static opC_Puz_Handler opC_Puz_HandlerScript;
	
}
