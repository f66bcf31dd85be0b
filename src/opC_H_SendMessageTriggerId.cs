using UnityEngine;

// Sends TriggerIdFromSendMessage(TriggerId) to each listed object only, not to its children

[System.Serializable]
public class opC_H_SendMessageTriggerId : MonoBehaviour {
	
	public bool DoLog;
	
	public bool InitOnAwake;
	public bool InitOnStart = true;
	public bool ExecuteOnInit = true;
	private bool IsInitiated;
	
	public string TriggerId;
	
	public GameObject[] SendMessageToGameObjects;
	
	// When set, a UI button that instantiates this object hands it the button's targets.
	public bool DoAddFromUiHandler;
	
	// Allow Flagged Scene Logs
	
	public virtual void Log (object TheMessage){
		
		if (DoLog){
			Debug.Log("opC_H_SendMessageTriggerId : " + TheMessage);
		}
	}
	
	public virtual void Awake (){
		
		Log("Awake");
		
		if (InitOnAwake){
			Init();
		}
	}
	
	// Initialised on Start by default, so a fresh copy gets its targets right after Instantiate
	// before it fires.
	public virtual void Start (){
		
		Log("Start");
		
		if (InitOnStart){
			Init();
		}
	}
	
	public virtual void Init (){
		
		Log("Init");
		
		IsInitiated = true;
		
		if (ExecuteOnInit){
			Execute();
		}
	}
	
	public virtual void Execute (){
		
		if (!IsInitiated){
			return;
		}
		
		Log("Execute");
		
		SendMessageToTargets();
	}
	
	public virtual void SendMessageToTargets (){
		
		for (var i = 0; i < SendMessageToGameObjects.Length; i++){
			if (SendMessageToGameObjects[i]){
				Log("SendMessage " + TriggerId + " to " + SendMessageToGameObjects[i].name);
				SendMessageToGameObjects[i].SendMessage("TriggerIdFromSendMessage", TriggerId, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
}
