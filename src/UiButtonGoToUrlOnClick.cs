/*
 * Opens a fixed URL when the button on this object is clicked, but only while the global UI state
 * equals one of ActiveOnUiStates; with an empty list nothing happens. After opening the URL it
 * fires any broadcast and send-message trigger components on the same object. The Add methods grow
 * their arrays by one, copying the old entries and putting the new one last.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UiButtonGoToUrlOnClick : MonoBehaviour {

	private Button TheButtonComponent;

	public string[] ActiveOnUiStates;

	public string TheUrl;

	public GameObject[] BroadcastToGameObjects;
	public GameObject[] SendMessageToGameObjects;
	
	public void Awake(){
		// Requires a Button on this object; the listener is added once, in Awake.
		TheButtonComponent = GetComponent<Button>();
		TheButtonComponent.onClick.AddListener(ButtonClick);
	}
	
	public void AddActiveOnUiState(string TheStateToAdd){
		var TempActiveOnUiStates = new string[ActiveOnUiStates.Length + 1];
		var i = 0;
		for (i = 0; i < ActiveOnUiStates.Length; i++){
			TempActiveOnUiStates[i] = ActiveOnUiStates[i];
		}
		TempActiveOnUiStates[i] = TheStateToAdd;
		ActiveOnUiStates = TempActiveOnUiStates;
	}

	public void AddBroadcastToGameObject(GameObject TheGameObjectToAdd){
		var TempBroadcastToGameObjects = new GameObject[BroadcastToGameObjects.Length + 1];
		var i = 0;
		for (i = 0; i < BroadcastToGameObjects.Length; i++){
			TempBroadcastToGameObjects[i] = BroadcastToGameObjects[i];
		}
		TempBroadcastToGameObjects[i] = TheGameObjectToAdd;
		BroadcastToGameObjects = TempBroadcastToGameObjects;
	}

	public void AddSendMessageToGameObject(GameObject TheGameObjectToAdd){
		var TempSendMessageToGameObjects = new GameObject[SendMessageToGameObjects.Length + 1];
		var i = 0;
		for (i = 0; i < SendMessageToGameObjects.Length; i++){
			TempSendMessageToGameObjects[i] = SendMessageToGameObjects[i];
		}
		TempSendMessageToGameObjects[i] = TheGameObjectToAdd;
		SendMessageToGameObjects = TempSendMessageToGameObjects;
	}

	public void ButtonClick(){
		var i = 0;
		var TheStateMatch = false;
		// Runs through every entry without stopping; one match is enough.
		for (i = 0; i < ActiveOnUiStates.Length; i++){
			if (ActiveOnUiStates[i] == GlobalVariables.StateHandlerScript.UiState)
				TheStateMatch = true;
		}
		if (!TheStateMatch)
			return;
		
		Application.OpenURL(TheUrl);

		// These sibling triggers run after the URL opens, and only when the state check passed.
		var MyOpC_H_BroadCastTriggerId = GetComponent (typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
		if (MyOpC_H_BroadCastTriggerId)
			MyOpC_H_BroadCastTriggerId.BroadcastToChildren();
		var MyOpC_H_SendMessageTriggerId = GetComponent (typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
		if (MyOpC_H_SendMessageTriggerId)
			MyOpC_H_SendMessageTriggerId.SendMessageToTargets();
	}
}
