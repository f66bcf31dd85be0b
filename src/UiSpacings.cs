using UnityEngine;

/// <summary>
/// Margins and paddings that UiHandler reads from a UI prefab; Percentual values are fractions of
/// the view width in points.
/// </summary>
[System.Serializable]
public class UiSpacings : MonoBehaviour {
	
	public bool Percentual;
	
	public TLBR TheMargins;
	
	public TLBR ThePaddings;
	
}
