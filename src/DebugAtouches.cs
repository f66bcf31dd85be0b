/*
 * Debug view of AtouchInput.AtouchArray drawn from OnGUI: one text row per touch with its id,
 * position, deltas, tap count and phase. When both prefabs are set, it also builds a fresh set of
 * GUITexture dots, one per touch not Ended. The previous dot parent is destroyed before each
 * rebuild, so only the latest set remains.
 */
using UnityEngine;

[System.Serializable]
public class DebugAtouches : MonoBehaviour {
	
	private GameObject DebugDisplayParent;		
	
	public GameObject DebugDisplayParentPrefab;
	public GameObject DebugDisplayChildPrefab;
	
	public void OnGUI(){
		PrintAtouchArrayInGuiBoxes();
		DrawDebugTouchArrayDisplay();
	}
	
	public void PrintAtouchArrayInGuiBoxes(){
		var lineHeight = 25;
		string DebugString;
		for (var i = 0; i < AtouchInput.AtouchArray.Length; i++){
			var i2 = AtouchInput.AtouchArray[i];
			DebugString = string.Empty;
			DebugString = DebugString + " Id : " + i2.FingerId;
			DebugString = DebugString + " Pos : " + i2.ThePosition;
			DebugString = DebugString + " DP : " + i2.DeltaPosition;
			DebugString = DebugString + " DT : " + i2.DeltaTime.ToString("f2");
			DebugString = DebugString + " TC : " + i2.TapCount;
			DebugString = DebugString + " Phase : " + i2.Phase;
			// Rows stack down from the top at 25 pixels each, so touch index 2 sits at y = 50.
			GUI.Box(new Rect(0,(lineHeight*i), Screen.width, lineHeight),DebugString);
		}
	}

	public void DrawDebugTouchArrayDisplay(){
		if (!DebugDisplayParentPrefab || !DebugDisplayChildPrefab){
			return;			
		}
		if (DebugDisplayParent){
			Destroy(DebugDisplayParent);
		}
		DebugDisplayParent = Instantiate(DebugDisplayParentPrefab, DebugDisplayParentPrefab.transform.position, Quaternion.identity) as GameObject;
		for (var i = 0; i < AtouchInput.AtouchArray.Length; i++){
			var i2 = AtouchInput.AtouchArray[i];
			if (i2.Phase != TouchPhase.Ended){
				var newTouchDisplayDot = Instantiate(DebugDisplayChildPrefab, DebugDisplayChildPrefab.transform.position, Quaternion.identity) as GameObject;
				newTouchDisplayDot.transform.parent = DebugDisplayParent.transform;
				newTouchDisplayDot.transform.localPosition = new Vector3(0,0,500);
				// pixelInset is a Rect value, so it is copied, edited and assigned back; the y
				// pass re-reads the inset so the x just written is kept.
				var InsetX = newTouchDisplayDot.GetComponent<GUITexture>().pixelInset;
				InsetX.x = i2.ThePosition.x;
				newTouchDisplayDot.GetComponent<GUITexture>().pixelInset = InsetX;
				var InsetY = newTouchDisplayDot.GetComponent<GUITexture>().pixelInset;
				InsetY.y = i2.ThePosition.y;
				newTouchDisplayDot.GetComponent<GUITexture>().pixelInset = InsetY;
			}
		}
	}
	
}
