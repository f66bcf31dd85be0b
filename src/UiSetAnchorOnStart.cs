using UnityEngine;

/// <summary>
/// Moves both anchors to the centre and keeps the current rect size as sizeDelta.
/// </summary>
[System.Serializable]
public class UiSetAnchorOnStart : MonoBehaviour {
	
	public void Start (){
		AnchorAtCenterMiddle();
	}
	
	public void AnchorAtCenterMiddle (){
		var MyRectTransform = (RectTransform)GetComponent(typeof(RectTransform));
		Rect MyRect = MyRectTransform.rect;
		MyRectTransform.anchorMin = new Vector2(0.5f, 0.5f);
		MyRectTransform.anchorMax = new Vector2(0.5f, 0.5f);
		MyRectTransform.sizeDelta = new Vector2(MyRect.width, MyRect.height);
	}
	
}
