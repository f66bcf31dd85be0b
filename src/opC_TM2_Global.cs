using UnityEngine;

[System.Serializable]
public class opC_TM2_Global : MonoBehaviour {
	
	/// <summary>
	/// Static tile map handler; the TM2 scripts read PixelsPerUnit from it.
	/// </summary>
	[System.NonSerialized]
	public static opC_TM2_TileMapHandler opC_TM2_TileMapHandlerScript;
	
}
