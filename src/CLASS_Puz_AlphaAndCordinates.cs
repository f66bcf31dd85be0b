using UnityEngine;

// A board or piece atlas: its coordinates JSON and its alpha mask

[System.Serializable]
public class CLASS_Puz_AlphaAndCordinates {
	
	public TextAsset TheJson;
	
	public Texture TheAlpha;
	
}
