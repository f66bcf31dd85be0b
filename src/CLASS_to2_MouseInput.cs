/*
 * Plain serializable snapshot of mouse state: presence, position, scroll delta, per-button held,
 * down and up flags, and a time value.
 */
using UnityEngine;

[System.Serializable]
public class CLASS_to2_MouseInput {
	
	public CLASS_to2_MouseInput () {}
	
	public bool mousePresent;
	
	public Vector3 mousePosition;
	
	public Vector2 mouseScrollDelta;
	
	public bool[] MouseButton;
	
	public bool[] MouseButtonDown;
	
	public bool[] MouseButtonUp;
	
	public float UpdateTime;
}
