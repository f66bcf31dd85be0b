using UnityEngine;

// One puzzle: which image, board and background it uses, and where the board sits

[System.Serializable]
public class CLASS_ImageAndBoardIndexs {
	
	public int ImageIndex;
	
	public int BoardIndex;
	
	public int BackgroundIndex;
	
	public ENUM_opC_Puz_PuzzlePosition PuzzlePosition;
	
}
