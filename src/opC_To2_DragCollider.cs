/*
 * Drags an object with a touch read from opC_To2_Global.opC_To2_HandlerScript. Init, run from
 * Awake and/or Start by its flags, fills in the camera, the dragged object and that object's
 * collider; Execute, called each Update, does nothing before Init. While idle it takes the first
 * finger id opC_To2_Gestures reports as beginning on the collider and records the offset. While
 * dragging it keeps the object at that offset from the touch's point on the z = 0 plane until the
 * touch ends, is cancelled or is missing.
 */
using UnityEngine;

// A component that allows a collider to be drag

[System.Serializable]
public class opC_To2_DragCollider : MonoBehaviour {
	
	public bool DoLog;
	
	public bool InitOnAwake = true;
	public bool InitOnStart;
	public bool ExecuteOnInit = true;
	private bool IsInitiated;
	
	public Camera CurrentCamera;
	public Plane CastedPlane;
	public GameObject DraggableGameObject;
	private Vector3 OffsetDistance = Vector3.zero;
	private bool Dragging;
	private int FingerId;
	private Collider ColliderComponent;
	
	// Allow Flagged Scene Logs
	
	public virtual void Log (object TheMessage){
		
		if (DoLog){
			Debug.Log("opC_To2_DragCollider : " + TheMessage);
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
	
	/// <summary>
	/// With both InitOnAwake and InitOnStart set, Init runs twice; the second pass only fills
	/// fields still empty and may call Execute again.
	/// </summary>
	public virtual void Init (){
		
		Log("Init");
		
		IsInitiated = true;

		if (!CurrentCamera){
			CurrentCamera = Camera.main;
		}
		if (!DraggableGameObject){
			DraggableGameObject = this.gameObject;
		}
		
		// The collider comes from DraggableGameObject, which may differ from the object this
		// component sits on.
		ColliderComponent = DraggableGameObject.GetComponent("Collider") as Collider;
		
		if (ExecuteOnInit){
			Execute();
		}
	}
	
	public virtual void Execute (){
		
		if (!IsInitiated){
			return;
		}
		
		if (Dragging){
			// If the finger id is no longer present, a Canceled Touch comes back and ends the drag.
			var TheTouch = FindTouchByFingerId(FingerId);
			Log (TheTouch);
			if (TheTouch.phase == TouchPhase.Ended || TheTouch.phase == TouchPhase.Canceled){
				Log ("StopDrag");
				StopDragMe();
			}else{
				DragMe();			
			}
		}else{
			Log ("TryToStartDragMe");
			TryToStartDragMe();
		}
	}
	
	public virtual Touch FindTouchByFingerId (int FindFingerId){
		
		// The fallback Touch has zero position and the Canceled phase, which Execute treats as the
		// end of the drag.
		var TheTouch = new Touch { phase = TouchPhase.Canceled };
		var TheTouches = opC_To2_Global.opC_To2_HandlerScript.Touches;
		var FoundTouch = TheTouch;
		for (var i = 0; i < TheTouches.Length; i++){
			// Only the first five touches are searched; a later one yields the Canceled Touch.
			if (i > 4){
				Log("Long Loop!");
				return TheTouch;
			}
			Log("FindTouchByFingerId loop");
			if (TheTouches[i].fingerId == FindFingerId){
				FoundTouch = TheTouches[i];
				break;
			}
		}
		Log(FoundTouch);	
		return FoundTouch;
	}
	
	public virtual void Update (){
		Execute();
	}
	public virtual void TryToStartDragMe(){
		
		var StartedOnCollider = opC_To2_Gestures.TouchIdsStartedOnCollider(ColliderComponent, CurrentCamera);
		
		if (StartedOnCollider.Length > 0){
			// When several touches begin on the collider in the same frame, only the first id
			// returned is followed.
			FingerId = StartedOnCollider[0];
			StartDragMe();
		}
		
	}
	
	public virtual void StartDragMe(){
		CastedPlane = new Plane(Vector3.forward,Vector3.zero);
		SetOffset();
		Dragging = true;
	}
	public virtual void SetOffset(){
		var TheTouch = FindTouchByFingerId(FingerId);
		var Pos = new Vector3(TheTouch.position.x,TheTouch.position.y,0);
		OffsetDistance = DraggableGameObject.transform.position - ScreenPositionOnZeroZ(Pos);
	}
	public virtual void StopDragMe(){
		Dragging = false;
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
	/// <summary>
	/// Execute calls this only after the lookup found a touch that has not ended or been cancelled,
	/// so the position is a live one.
	/// </summary>
	public virtual void DragMe(){
		var TheTouch = FindTouchByFingerId(FingerId);
		var Pos = new Vector3(TheTouch.position.x,TheTouch.position.y,0);
		DraggableGameObject.transform.position = ScreenPositionOnZeroZ(Pos) + OffsetDistance;
	}
	
}
