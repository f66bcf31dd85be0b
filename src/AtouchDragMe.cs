/*
 * Lets a touch drag an object across the world plane z = 0. Each Update, once
 * AtouchGestures.ScriptExists is true, either asks AtouchGestures for a finger id whose touch
 * began on this collider, or, while dragging, moves the object to that touch's projection plus the
 * offset fixed at the start, ending when the touch reads Ended or Canceled.
 */
using UnityEngine;

[System.Serializable]
public class AtouchDragMe : MonoBehaviour {

	public Camera CurrentCamera;
	public Plane CastedPlane;
	public GameObject DraggableGameObject;
	private Vector3 OffsetDistance = Vector3.zero;
	private bool Dragging;
	private Atouch DraggingTouch;
	private int FingerId;
	
	/// <summary>
	/// Fills in the main camera and this object only where none was assigned in the inspector.
	/// </summary>
	public virtual void Awake () {
		if (!CurrentCamera){
			CurrentCamera = Camera.main;
		}
		if (!DraggableGameObject){
			DraggableGameObject = this.gameObject;
		}
	}
	
	public virtual void Update () {
		if (!AtouchGestures.ScriptExists){
			return;
		}
		if (!Dragging){
			TryToStartDragMe();
		} else {
			DragMe();
			// The touch is looked up in AtouchArray by its finger id; a cancelled one ends the drag too.
			var TheTouch = System.Array.Find(AtouchInput.AtouchArray, t => t.FingerId == FingerId);
			if (TheTouch.Phase == TouchPhase.Ended || TheTouch.Phase == TouchPhase.Canceled){
				StopDragMe();
			}
		}
	}
	
	public void TryToStartDragMe(){
		FingerId = AtouchGestures.TouchIdStartedOnCollider(GetComponent<Collider>());
		if (FingerId != -1){
			StartDragMe(FingerId);
		}
	}
	
	/// <summary>
	/// SetOffset reads the FingerId field, so TryToStartDragMe must have stored the id before this
	/// runs.
	/// </summary>
	public virtual void StartDragMe(int FingerId){
		CastedPlane = new Plane(Vector3.forward,Vector3.zero);
		SetOffset();
		Dragging = true;
	}
	public virtual void StopDragMe(){
		Dragging = false;
	}
	
	/// <summary>
	/// When the ray runs parallel to the plane or points away from it, Raycast fails and
	/// Vector3.zero comes back.
	/// </summary>
	public virtual Vector3 ScreenPositionOnZeroZ(Vector3 ScreenPosition){
		var CameraRay = CurrentCamera.ScreenPointToRay(ScreenPosition);
		var TheDistance = default(float);
		var PlanePosition = Vector3.zero;
		
		if (CastedPlane.Raycast(CameraRay, out TheDistance)){
			PlanePosition = CameraRay.GetPoint(TheDistance);
		}
		
		return PlanePosition;
	}
	
	public void SetOffset(){
		var TheTouch = System.Array.Find(AtouchInput.AtouchArray, t => t.FingerId == FingerId);
		var Pos = new Vector3(TheTouch.ThePosition.x,TheTouch.ThePosition.y,0);
		OffsetDistance = DraggableGameObject.transform.position - ScreenPositionOnZeroZ(Pos);
	}
	
	public void DragMe(){
		var TheTouch = System.Array.Find(AtouchInput.AtouchArray, t => t.FingerId == FingerId);
		var Pos = new Vector3(TheTouch.ThePosition.x,TheTouch.ThePosition.y,0);
		// Example: object at (2,1,0) and touch projected to (1.5,1,0) give offset (0.5,0,0); a
		// later projection of (3,2,0) puts the object at (3.5,2,0), so it never jumps under the
		// finger.
		DraggableGameObject.transform.position = ScreenPositionOnZeroZ(Pos) + OffsetDistance;
	}
	
}
