/*
 * Tracks whether a UI element is held down, setting IsPressed on pointer down and clearing it on
 * pointer up or when the pointer leaves. Init marks the component ready and by default runs from
 * Awake and calls Execute, which only logs once initiated.
 */
using UnityEngine;
using UnityEngine.EventSystems;


[System.Serializable]
public class opC_U_ButtonPressed : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler {
	public bool DoLog;
	public bool InitOnAwake;
	public bool InitOnStart;
	public bool ExecuteOnInit;
	private bool IsInitiated;
	public bool IsPressed;

	public opC_U_ButtonPressed() {
		InitOnAwake = true;
		ExecuteOnInit = true;
	}
	
	// Base commponents
	public void Log(string TheMessage) {
		if (DoLog)	Debug.Log("opC_UiButtonPressed : " + TheMessage);
	}
	public void Awake() {
		Log ("Awake");
		if (InitOnAwake)	Init();
	}
	public void Start() {
		Log ("Start");
		if (InitOnStart)	Init();
	}
	public void Init() {
		Log ("Init");
		IsInitiated = true;
		if (ExecuteOnInit)	Execute();
	}
	public void Execute() {
		if (!IsInitiated) return;
		Log ("Execute");
	}
	
	// Logic
	public void OnPointerDown(PointerEventData eventData) {
		IsPressed = true;
		Log ("OnPointerDown : IsPressed " + IsPressed);
	}
	
    public void OnPointerUp(PointerEventData eventData) {
		IsPressed = false;
		Log ("OnPointerUp : IsPressed " + IsPressed);
	}
    
    /// <summary>
    /// Leaving the element also clears IsPressed, so dragging off and releasing elsewhere still
    /// ends the press.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData) {
		IsPressed = false;
		Log ("OnPointerExit : IsPressed " + IsPressed);
	}
}
