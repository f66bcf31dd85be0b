/*
 * On wake, moves the RectTransform to its anchor point and sets its sizeDelta to a square of the
 * longer screen side, so a 1920×1080 screen gives 1920×1920.
 */
using UnityEngine;

[System.Serializable]
public class UiFullscreenImage :MonoBehaviour {
		
	public void Awake ()
	{
		var SelfRectTransform = GetComponent (typeof(RectTransform)) as RectTransform;
		float MaxScreenDirection = Mathf.Max (Screen.width, Screen.height);
		
		SelfRectTransform.anchoredPosition = Vector2.zero;
		SelfRectTransform.sizeDelta = new Vector2 (MaxScreenDirection, MaxScreenDirection);
	}
	
}
