using UnityEngine;

/// <summary>
/// A puzzle piece. Init puts it at StartPosition, small; a touch that begins on its collider drags
/// it at full size. Dropped within SnapDistance of GoalPosition (x, y) it snaps there and no longer
/// moves; dropped elsewhere it stays where it is, small again.
/// </summary>
[System.Serializable]
public class ppP_PuzzlePiece : MonoBehaviour {
	
	public Vector3 GoalPosition;
	
	public Vector3 StartPosition;
	
	public Vector3 TheLocalScale;
	
	public float StartScaleFactor;
	
	public bool RightPosition;
	
	public float SnapDistance = 0.5f;
	
	public Camera CurrentCamera;
	
	private Plane CastedPlane;
	private Vector3 OffsetDistance = Vector3.zero;
	private bool Dragging;
	private int FingerId;
	
	public void Init (){
		if (!CurrentCamera){
			CurrentCamera = Camera.main;
		}
		transform.position = StartPosition;
		transform.localScale = TheLocalScale * StartScaleFactor;
		RightPosition = false;
		Dragging = false;
	}
	
	public void Update (){
		if (RightPosition){
			return;
		}
		if (Dragging){
			var TheTouch = FindTouchByFingerId(FingerId);
			if (TheTouch.phase == TouchPhase.Ended || TheTouch.phase == TouchPhase.Canceled){
				StopDragMe();
			}else{
				DragMe(TheTouch);
			}
		}else{
			TryToStartDragMe();
		}
	}
	
	public void TryToStartDragMe (){
		var StartedOnCollider = opC_To2_Gestures.TouchIdsStartedOnCollider(GetComponent<Collider>(), CurrentCamera);
		if (StartedOnCollider.Length > 0){
			// When several fingers start on the piece in one frame, only the first one drags.
			FingerId = StartedOnCollider[0];
			CastedPlane = new Plane(Vector3.forward, Vector3.zero);
			var TheTouch = FindTouchByFingerId(FingerId);
			var Pos = new Vector3(TheTouch.position.x, TheTouch.position.y, 0);
			OffsetDistance = transform.position - ScreenPositionOnZeroZ(Pos);
			transform.localScale = TheLocalScale;
			Dragging = true;
		}
	}
	
	public void StopDragMe (){
		Dragging = false;
		var ToGoal = new Vector2(transform.position.x - GoalPosition.x, transform.position.y - GoalPosition.y);
		if (ToGoal.magnitude <= SnapDistance){
			transform.position = GoalPosition;
			transform.localScale = TheLocalScale;
			RightPosition = true;
			opC_Puz_Global.opC_Puz_HandlerScript.CheckIfPuzzleFinished();
		}else{
			transform.localScale = TheLocalScale * StartScaleFactor;
		}
	}
	
	public void DragMe (Touch TheTouch){
		var Pos = new Vector3(TheTouch.position.x, TheTouch.position.y, 0);
		transform.position = ScreenPositionOnZeroZ(Pos) + OffsetDistance;
	}
	
	// A finger id that is no longer present yields a Canceled Touch, so the drag stops.
	public Touch FindTouchByFingerId (int FindFingerId){
		var TheTouches = opC_To2_Global.opC_To2_HandlerScript.Touches;
		for (var i = 0; i < TheTouches.Length; i++){
			if (TheTouches[i].fingerId == FindFingerId){
				return TheTouches[i];
			}
		}
		return new Touch { phase = TouchPhase.Canceled };
	}
	
	public Vector3 ScreenPositionOnZeroZ (Vector3 ScreenPosition){
		var CameraRay = CurrentCamera.ScreenPointToRay(ScreenPosition);
		var TheDistance = default(float);
		var PlanePosition = Vector3.zero;
		if (CastedPlane.Raycast(CameraRay, out TheDistance)){
			PlanePosition = CameraRay.GetPoint(TheDistance);
		}
		return PlanePosition;
	}
	
}
