using UnityEngine;

/// <summary>
/// On a free selector tile: keeps the puzzle index ScrollableSelector sends, and on one of its
/// trigger ids hides the selector and loads that puzzle.
/// </summary>
[System.Serializable]
public class ppP_SelectorTile : MonoBehaviour {
	
	public string[] TriggerIds;
	
	private int PuzzleIndex;
	
	public void SetIndexFromSendMessage (int TheIndex){
		PuzzleIndex = TheIndex;
	}
	
	public void TriggerIdFromSendMessage (string RecivedTriggerId){
		for (var i = 0; i < TriggerIds.Length; i++){
			if (RecivedTriggerId == TriggerIds[i]){
				opC_Puz_Global.opC_Puz_HandlerScript.PuzzleIndex = PuzzleIndex;
				opC_Sel_Global.opC_Sel_HandlerScript.DisableSelector();
				opC_Puz_Global.opC_Puz_HandlerScript.LoadPuzzle();
				return;
			}
		}
	}
	
}
