using UnityEngine;

/// <summary>
/// Shows and hides the puzzle selector; ScrollableSelector sets TheSelector to its own object.
/// </summary>
[System.Serializable]
public class opC_Sel_Handler : MonoBehaviour {
	
	public GameObject TheSelector;
	
	public void Awake (){
		opC_Sel_Global.opC_Sel_HandlerScript = this;
	}
	
	public void EnableSelector (){
		TheSelector.SetActive(true);
	}
	
	public void DisableSelector (){
		TheSelector.SetActive(false);
	}
	
}
