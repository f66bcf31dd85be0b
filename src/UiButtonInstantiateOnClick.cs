/*
 * Instantiates a list of prefabs when the button on this object is clicked, if the global UI state
 * is in ActiveOnUiStates or that list is empty. When a delay prefab is set and enabled, only that
 * prefab is instantiated, and it receives the prefab list and the target lists. Otherwise each
 * prefab is instantiated at the origin. Instantiated objects whose trigger components allow it get
 * this button's broadcast and send-message targets. Any trigger components on the button itself
 * fire last.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class UiButtonInstantiateOnClick : MonoBehaviour {

	private Button TheButtonComponent;

	public string[] ActiveOnUiStates;
	
	public bool UseUiViewHandelerSettings = true;
	
	public GameObject InstantiateDelayPrefab;
	
	public bool UseInstantiateDelayPrefab = true;

	public GameObject[] TheGameObjectsToInstantiate;
	
	public GameObject[] BroadcastToGameObjects;
	
	public GameObject[] SendMessageToGameObjects;
	
	public void Awake(){
		TheButtonComponent = GetComponent<Button>();
		TheButtonComponent.onClick.AddListener(ButtonClick);
	}
	
	/// <summary>
	/// Puts the new object first and shifts the rest up: [x, y] plus z becomes [z, x, y].
	/// </summary>
	public void AppendGameObjectsToInstantiate(GameObject TheGameObjectToAdd){
		GameObject[] TempTheGameObjects = new GameObject[TheGameObjectsToInstantiate.Length + 1];
		TempTheGameObjects[0] = TheGameObjectToAdd;
		for (var i = 0; i < TheGameObjectsToInstantiate.Length; i++){
			TempTheGameObjects[i+1] = TheGameObjectsToInstantiate[i];
		}
		
		TheGameObjectsToInstantiate = TempTheGameObjects;
	}

	/// <summary>
	/// Puts the new object last: [x, y] plus z becomes [x, y, z].
	/// </summary>
	public void AddGameObjectsToInstantiate(GameObject TheGameObjectToAdd){
		GameObject[] TempTheGameObjects = new GameObject[TheGameObjectsToInstantiate.Length + 1];
		var i = 0;
		for (i = 0; i < TheGameObjectsToInstantiate.Length; i++){
			TempTheGameObjects[i] = TheGameObjectsToInstantiate[i];
		}
		TempTheGameObjects[i] = TheGameObjectToAdd;
		
		TheGameObjectsToInstantiate = TempTheGameObjects;
	}
	
	public void AddActiveOnUiState(string TheStateToAdd){
		string[] TempActiveOnUiStates = new string[ActiveOnUiStates.Length + 1];
		var i = 0;
		for (i = 0; i < ActiveOnUiStates.Length; i++){
			TempActiveOnUiStates[i] = ActiveOnUiStates[i];
		}
		TempActiveOnUiStates[i] = TheStateToAdd;
		ActiveOnUiStates = TempActiveOnUiStates;
	}
	
	public void AddBroadcastToGameObject(GameObject TheGameObjectToAdd){
		GameObject[] TempBroadcastToGameObjects = new GameObject[BroadcastToGameObjects.Length + 1];
		var i = 0;
		for (i = 0; i < BroadcastToGameObjects.Length; i++){
			TempBroadcastToGameObjects[i] = BroadcastToGameObjects[i];
		}
		TempBroadcastToGameObjects[i] = TheGameObjectToAdd;
		BroadcastToGameObjects = TempBroadcastToGameObjects;
	}
	
	public void AddSendMessageToGameObject(GameObject TheGameObjectToAdd){
		GameObject[] TempSendMessageToGameObjects = new GameObject[SendMessageToGameObjects.Length + 1];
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
		// An empty list makes the button active in every state, unlike UiButtonGoToUrlOnClick,
		// where an empty list is never active.
		if (ActiveOnUiStates.Length == 0)
			TheStateMatch = true;
		for (i = 0; i < ActiveOnUiStates.Length; i++){
			if (ActiveOnUiStates[i] == GlobalVariables.StateHandlerScript.UiState)
				TheStateMatch = true;
		}
		if (!TheStateMatch)
			return;
		
		GameObject TempGameObject = null;
		opC_H_BroadCastTriggerId TempBroadCast = null;
		opC_H_SendMessageTriggerId TempSendMessage = null;
		
		// Unity's bool conversion on InstantiateDelayPrefab is false when it is unset or
		// destroyed, which sends the click down the direct branch.
		if (InstantiateDelayPrefab && UseInstantiateDelayPrefab){
			TempGameObject = Instantiate(InstantiateDelayPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			
			TempBroadCast = TempGameObject.GetComponent(typeof (opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
			// DoAddFromUiHandler decides whether the new object's own targets are replaced by this
			// button's; the array is shared, not copied.
			if (TempBroadCast && TempBroadCast.DoAddFromUiHandler)
				TempBroadCast.BroadcastToGameObjects = BroadcastToGameObjects;
			
			TempSendMessage = TempGameObject.GetComponent (typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
			if (TempSendMessage && TempSendMessage.DoAddFromUiHandler)
				TempSendMessage.SendMessageToGameObjects = SendMessageToGameObjects;
			
			var TempUiInstantiateDelay = TempGameObject.GetComponent (typeof(UiInstantiateDelay)) as UiInstantiateDelay;
			if (TempUiInstantiateDelay){
				// The delay object gets the whole prefab list, so in this branch none of the
				// prefabs are instantiated here.
				TempUiInstantiateDelay.TheGameObjectsToInstantiate = TheGameObjectsToInstantiate;
				TempUiInstantiateDelay.BroadcastToGameObjects = BroadcastToGameObjects;
				TempUiInstantiateDelay.SendMessageToGameObjects = SendMessageToGameObjects;
			}
		} else {
			for (i = 0; i < TheGameObjectsToInstantiate.Length; i++){
				// Each copy is placed at the origin with no rotation and no parent.
				TempGameObject = Instantiate(TheGameObjectsToInstantiate[i], Vector3.zero, Quaternion.identity) as GameObject;
				
				TempBroadCast = TempGameObject.GetComponent (typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
				if (TempBroadCast && TempBroadCast.DoAddFromUiHandler)
					TempBroadCast.BroadcastToGameObjects = BroadcastToGameObjects;
				
				TempSendMessage = TempGameObject.GetComponent (typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
				if (TempSendMessage && TempSendMessage.DoAddFromUiHandler)
					TempSendMessage.SendMessageToGameObjects = SendMessageToGameObjects;
			}
		}

		// Runs after either branch, so the instantiated objects exist when these triggers fire.
		var MyOpC_H_BroadCastTriggerId = GetComponent (typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
		if (MyOpC_H_BroadCastTriggerId)
			MyOpC_H_BroadCastTriggerId.BroadcastToChildren();
		var MyOpC_H_SendMessageTriggerId = GetComponent (typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
		if (MyOpC_H_SendMessageTriggerId)
			MyOpC_H_SendMessageTriggerId.SendMessageToTargets();
	}
}
