using UnityEngine;

// A piece's rectangle in image pixels, top counted from the top, and its centre

[System.Serializable]
public class CLASS_Puz_PiecePosition {
	
	public float left;
	
	public float top;
	
	public float width;
	
	public float height;
	
	public Vector2 center;
	
}
