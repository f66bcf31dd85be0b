using UnityEngine;

/// <summary>
/// Holds the current UI state; buttons and colliders answer only in the states they list.
/// </summary>
[System.Serializable]
public class StateHandler : MonoBehaviour {
	
	public string UiState;
	
	public void Awake (){
		GlobalVariables.StateHandlerScript = this;
	}
	
}
