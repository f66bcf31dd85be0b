using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class InlineElement {

	/// <summary>
	/// Holds the width of one inline segment together with its RectTransform and the position
	/// calculated for it.
	/// </summary>
	public float TheWidth;							// The width of the line segment
	public RectTransform TheRectTransformComponent;	// the reference to the object and the transform component for getting the height
	public Vector2 ThePosition;						// The position that we have calculated
}
