using UnityEngine;

// Broadcasts TriggerIdFromSendMessage(TriggerId) to each listed object and all its children

[System.Serializable]
public class opC_H_BroadCastTriggerId : MonoBehaviour {
	
	public bool DoLog;
	
	public bool InitOnAwake;
	public bool InitOnStart = true;
	public bool ExecuteOnInit = true;
	private bool IsInitiated;
	
	public string TriggerId;
	
	public GameObject[] BroadcastToGameObjects;
	
	// When set, a UI button that instantiates this object hands it the button's targets.
	public bool DoAddFromUiHandler;
	
	// Allow Flagged Scene Logs
	
	public virtual void Log (object TheMessage){
		
		if (DoLog){
			Debug.Log("opC_H_BroadCastTriggerId : " + TheMessage);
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
		
		BroadcastToChildren();
	}
	
	public virtual void BroadcastToChildren (){
		
		for (var i = 0; i < BroadcastToGameObjects.Length; i++){
			if (BroadcastToGameObjects[i]){
				Log("Broadcast " + TriggerId + " to " + BroadcastToGameObjects[i].name);
				BroadcastToGameObjects[i].BroadcastMessage("TriggerIdFromSendMessage", TriggerId, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
}
