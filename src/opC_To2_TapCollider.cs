/*
 * Detects taps on a collider. After Init, each Update's Execute runs only in an allowed UI state.
 * It puts the finger ids of touches that began on the collider, with the time, at the front of
 * TapStartHistory, then matches touches that ended on the collider against recent starts. A match
 * that moved slowly on its last update counts as a tap and triggers any opC_H_BroadCastTriggerId
 * and opC_H_SendMessageTriggerId on this object. The drag helpers at the end work from a Touch
 * stored by TryToStartDragMe.
 */
using UnityEngine;

[System.Serializable]
public class opC_To2_TapCollider : MonoBehaviour {
	
	public bool DoLog;
	
	public bool InitOnAwake = true;
	public bool InitOnStart;
	public bool ExecuteOnInit = true;
	private bool IsInitiated;

	public string[] ActiveOnUiStates;
	
	public float TouchTimeOut = 1f;
	
	public CLASS_opC_To2_IntArrayAtTime[] TapStartHistory;
	
	public Camera CurrentCamera;
	public Plane CastedPlane;
	public GameObject TapableGameObject;
	private Vector3 OffsetDistance = Vector3.zero;
	private bool Tapping;
	private Touch TappingTouch;
	private int FingerId;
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
		
		// An empty ActiveOnUiStates list allows every state; otherwise any entry equal to the
		// current UiState string allows this frame.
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
		
		var StartedOnCollider = opC_To2_Gestures.TouchIdsStartedOnCollider(ColliderComponent);
		
		if (StartedOnCollider.Length > 0){
			Log ("StartedOnCollider");
			TapStartHistoryAppend(StartedOnCollider);
		}
		
		var EndedOnCollider = opC_To2_Gestures.TouchIdsEndedOnCollider(ColliderComponent);
		
		if (EndedOnCollider.Length > 0){		
			Log ("EndedOnCollider");		
			FindSuccessfulTaps(EndedOnCollider);
		}
		
	}
	
	public virtual void TapStartHistoryAppend(int[] StartedOnCollider){
	
		var i = 0;
		// History is kept newest first: with [A at 3.0, B at 1.0], appending C at 4.0 gives [C, A,
		// B]. Each append copies the whole array into one that is one longer.
		var NewArray = new CLASS_opC_To2_IntArrayAtTime[TapStartHistory.Length+1];
		NewArray[0] = new CLASS_opC_To2_IntArrayAtTime(); 
		NewArray[0].IntArray = StartedOnCollider;
		NewArray[0].TheTime = Time.time;
		i = 1;
		while (i < NewArray.Length){
			NewArray[i] = TapStartHistory[i-1];
			i++;
		}
		TapStartHistory = NewArray; 		
		
	}
	
	public virtual void FindSuccessfulTaps(int[] EndedOnCollider){
		
		var i = 0;
		var k = 0;
		
		i = 0;
		while(i < TapStartHistory.Length){
			// Because entries are newest first, the scan stops at the first one too old; with
			// TouchTimeOut 1 and Time.time 5.0, a start at 4.2 is checked and one at 4.0 ends the
			// scan.
			if (TapStartHistory[i].TheTime <= (Time.time - TouchTimeOut)){
				break;
			}				
			k = 0;
			while(k < TapStartHistory[i].IntArray.Length){
				for (var j =0; j < EndedOnCollider.Length; j++){
				    if (EndedOnCollider[j] == TapStartHistory[i].IntArray[k]){
				      var TheTouch = FindTouchByFingerId(EndedOnCollider[j]);
				      
				      // Pixels per second of the last movement: 3 pixels in 0.05 s gives 60, a
				      // tap, while 12 pixels gives 240, not a tap. With zero delta time a moved
				      // touch gives infinity and fails, but an unmoved one gives NaN, which passes
				      // the negated test.
				      var Speed = (TheTouch.deltaPosition.magnitude / TheTouch.deltaTime);
				      Log (Speed);
				      if (!(Speed >= 150)){
				          Debug.Log ("FoundTap" + EndedOnCollider[j]);
				      	
				      	// The trigger components are taken from this object, not from
				      	// TapableGameObject.
				      	var BroadCastTriggerIdScript = this.gameObject.GetComponent(typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
						if (BroadCastTriggerIdScript){
							BroadCastTriggerIdScript.BroadcastToChildren();
						}
						
						var SendMessageTriggerIdScript = this.gameObject.GetComponent(typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
						if (SendMessageTriggerIdScript){
							SendMessageTriggerIdScript.SendMessageToTargets();
						}
						
						// Both matched slots get different markers so the pair cannot match again;
						// as the ended id is spent, a finger that began on the collider more than
						// once in the window completes only its newest start.
						TapStartHistory[i].IntArray[k] = -1;
						EndedOnCollider[j] = -2;
				      }
				    }
				}
				k++;
			}
		    i++;
		}
		
	}
	
	public virtual Touch FindTouchByFingerId (int FindFingerId){
		var TheTouches = opC_To2_Global.opC_To2_HandlerScript.Touches;
		// An id not present in Touches yields the default Touch, with zero deltas.
		var TheTouch = default(Touch);
		for (var i = 0; i < TheTouches.Length; i++){
			if (TheTouches[i].fingerId == FindFingerId){
				TheTouch = TheTouches[i] ;
				break;
			}
		}
		return TheTouch;
	}
	
	public virtual void Update (){
		Execute();
	}
	public virtual void TryToStartDragMe(){
		
		var StartedOnCollider = opC_To2_Gestures.TouchIdsStartedOnCollider(ColliderComponent, CurrentCamera);
		
		if (StartedOnCollider.Length > 0){
			FingerId = StartedOnCollider[0];
			// Touch is a struct, so SetOffset and DragMe read this stored copy and see the touch
			// as it was here, not its later position.
			TappingTouch = FindTouchByFingerId(FingerId);
			StartDragMe();
		}
		
	}
	
	public virtual void StartDragMe(){
		CastedPlane = new Plane(Vector3.forward,Vector3.zero);
		SetOffset();
		Tapping = true;
	}
	public virtual void SetOffset(){
		var Pos = new Vector3(TappingTouch.position.x,TappingTouch.position.y,0);
		OffsetDistance = TapableGameObject.transform.position - ScreenPositionOnZeroZ(Pos);
	}
	public virtual void StopDragMe(){
		Tapping = false;
	}
	public virtual Vector3 ScreenPositionOnZeroZ(Vector3 ScreenPosition){
		var CameraRay = CurrentCamera.ScreenPointToRay(ScreenPosition);
		var TheDistance = default(float);
		var PlanePosition = Vector3.zero;
		if (CastedPlane.Raycast(CameraRay, out TheDistance)){
			PlanePosition = CameraRay.GetPoint(TheDistance);
		}
		return PlanePosition;
	}
	public virtual void DragMe(){
		var Pos = new Vector3(TappingTouch.position.x,TappingTouch.position.y,0);
		TapableGameObject.transform.position = ScreenPositionOnZeroZ(Pos) + OffsetDistance;
	}
	
}
