/*
 * Fires trigger components as soon as a touch begins on a collider. Init and the UI-state gate
 * work as in opC_To2_TapCollider: Execute does nothing before Init, or when ActiveOnUiStates is
 * non-empty and lacks the current UiState. When at least one touch began on the collider this
 * frame, any opC_H_BroadCastTriggerId and opC_H_SendMessageTriggerId on this object fire once,
 * however many touches began.
 */
using UnityEngine;

// Only Fires One Event Per Initial touch!

[System.Serializable]
public class opC_To2_TouchStartCollider : MonoBehaviour {
	
	public bool DoLog;
	
	public bool InitOnAwake = true;
	public bool InitOnStart;
	public bool ExecuteOnInit = true;
	private bool IsInitiated;

	public string[] ActiveOnUiStates;
	
	public Camera CurrentCamera;
	public Plane CastedPlane;
	public GameObject TapableGameObject;
	private Collider ColliderComponent;
	
	// Allow Flagged Scene Logs
	
	public virtual void Log (object TheMessage){
		
		if (DoLog){
			Debug.Log("opC_To2_TapCollider : " + TheMessage);
		}
	}
	
	// Awake Function
	
	public virtual void Awake (){
		
		Log("Awake");
		
		if (InitOnAwake){
			Init();
		}
	}

	public virtual void Start (){
		
		Log("Start");
		
		if (InitOnStart){
			Init();
		}
	}
	
	public virtual void Init (){
		
		Log("Init");
		
		IsInitiated = true;

		if (!CurrentCamera){
			CurrentCamera = Camera.main;
		}
		if (!TapableGameObject){
			TapableGameObject = this.gameObject;
		}
		
		// The collider comes from TapableGameObject while the triggers below are found on this
		// object.
		ColliderComponent = TapableGameObject.GetComponent("Collider") as Collider;
		
		if (ExecuteOnInit){
			Execute();
		}
	}
	
	public virtual void Execute (){
		
		if (!IsInitiated){
			return;
		}
		
		// Test For UiState
		
		var i = 0;
		var TestUiState = false;
		
		if (ActiveOnUiStates.Length == 0){
			TestUiState = true;
		}
		
		i = 0;
		while(i < ActiveOnUiStates.Length){
			if (ActiveOnUiStates[i] == GlobalVariables.StateHandlerScript.UiState){
				TestUiState = true;
			}
			i++;
		}
		
		if (!TestUiState){
			return;
		}
		
		// No camera is passed, so the hit test casts from Camera.main rather than CurrentCamera.
		var StartedOnCollider = opC_To2_Gestures.TouchIdsStartedOnCollider(ColliderComponent);
		
		if (StartedOnCollider.Length > 0){
		    Debug.Log ("Tap Started On Collider");
		    
		    opC_H_BroadCastTriggerId BroadCastTriggerIdScript = this.gameObject.GetComponent(typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
			if (BroadCastTriggerIdScript){
				BroadCastTriggerIdScript.BroadcastToChildren();
			}
			
			opC_H_SendMessageTriggerId SendMessageTriggerIdScript = this.gameObject.GetComponent(typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
			if (SendMessageTriggerIdScript){
				SendMessageTriggerIdScript.SendMessageToTargets();
			}       	      
			
		}
		
	}
	
	public virtual void Update (){
		Execute();
	}
	
}
