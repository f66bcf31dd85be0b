using UnityEngine;

[System.Serializable]
public class GlobalVariables : MonoBehaviour {
	
	/// <summary>
	/// Static references shared by every script; each handler sets its own in Awake.
	/// </summary>
	[System.NonSerialized]
	public static PlatformResolutionData ThePlatformResolutionData;
	
	[System.NonSerialized]
	public static StateHandler StateHandlerScript;
	
	[System.NonSerialized]
	public static UiHandler UiHandlerScript;
	
	[System.NonSerialized]
	public static MovingSceneryHandler MovingSceneryHandlerScript;
	
}
