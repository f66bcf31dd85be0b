using UnityEngine;

/// <summary>
/// Screen size in pixels and pixels per point, read once in Awake.
/// </summary>
[System.Serializable]
public class PlatformResolutionData : MonoBehaviour {
	
	public Vector2 ScreenPixelResolution;
	
	public float RetinaPixelsPerPoint;
	
	public void Awake (){
		ScreenPixelResolution = new Vector2(Screen.width, Screen.height);
		// 160 dpi is one pixel per point; 320 dpi gives 2, 480 dpi gives 3, never less than 1.
		RetinaPixelsPerPoint = Mathf.Max(1f, Mathf.Round(Screen.dpi / 160f));
		GlobalVariables.ThePlatformResolutionData = this;
	}
	
}
