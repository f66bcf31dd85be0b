using UnityEngine;

// One piece entry of a board or atlas JSON

[System.Serializable]
public class CLASS_Puz_Piece {
	
	public string pieceId;
	
	public CLASS_Puz_PiecePosition piecePosition;
	
}
