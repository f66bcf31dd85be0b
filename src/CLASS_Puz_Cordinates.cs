using UnityEngine;

// The contents of a board or atlas JSON; sizes and positions are in image pixels

[System.Serializable]
public class CLASS_Puz_Cordinates {
	
	public string STRING_name;
	
	public Vector2 VECTOR2_imageSize;
	
	public CLASS_Puz_Piece[] pieces;
	
}
