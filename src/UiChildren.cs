/*
 * Holds one setting for how children are laid out, Columns by default.
 */
using UnityEngine;

[System.Serializable]
public class UiChildren : MonoBehaviour {

	public UiDisplayChildren DisplayChildren = UiDisplayChildren.Columns;

}
