using UnityEngine;

/// <summary>
/// Sits on a view's root. Unless DontChangeUiState, the view takes over the UI state while it
/// lives and gives the earlier state back when it is destroyed.
/// </summary>
[System.Serializable]
public class UiViewHandeler : MonoBehaviour {
	
	public float UiViewWidth;
	
	public GameObject RootInstantiateDelayPrefab;
	
	public bool DontChangeUiState;
	
	public string TheViewUiState;
	
	private string PreviousUiState;
	
	public void Awake (){
		// UiHandler.SetMaxPointWidth may cap this later.
		UiViewWidth = Screen.width;
		if (!DontChangeUiState){
			PreviousUiState = GlobalVariables.StateHandlerScript.UiState;
			GlobalVariables.StateHandlerScript.UiState = TheViewUiState;
		}
	}
	
	public void OnDestroy (){
		if (!DontChangeUiState){
			GlobalVariables.StateHandlerScript.UiState = PreviousUiState;
		}
	}
	
}
