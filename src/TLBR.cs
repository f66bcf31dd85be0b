using UnityEngine;

// Top, left, bottom and right spacings of a UI element

[System.Serializable]
public class TLBR {
	
	public float Top;
	
	public float Left;
	
	public float Bottom;
	
	public float Right;
	
}
