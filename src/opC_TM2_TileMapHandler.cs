/*
 * Registers itself in opC_TM2_Global on Awake and holds PixelsPerUnit, 16 by default.
 */
using UnityEngine;

[System.Serializable]
public class opC_TM2_TileMapHandler : MonoBehaviour {
	
	public int PixelsPerUnit = 16;
	
	public void Awake (){
		opC_TM2_Global.opC_TM2_TileMapHandlerScript = this;
	}
	
}
