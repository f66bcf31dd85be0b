using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class NodeElement  {
	/// <summary>
	/// A parent node uses div as its type, while a leaf uses textsimple; the examples in these
	/// comments follow the same pattern.
	/// </summary>
	public string	TheType;		// The type of the node 	| textsimple									or div (if it is a parrent node
	public string	TheName;		// The name of the node		| EntireTextElet1								or color (if it is a parrent node
	/// <summary>
	/// For a parent node this holds the child nodes, and for a leaf it can be left undefined.
	/// </summary>
	public UnityScript.Lang.Array TheChildren;	// The array of children | Undefined									or Children
	public string	TheString;		// the string in the node	| Lorem ipsum dolor sit amet, consectetur adipiscing elit.	or UntypedColored,
	public GameObject TheGameObject;// The same text element prefab as the reference before instantiation
	/// <summary>
	/// Gives the upper limit on width that layout may use for this node.
	/// </summary>
	public float TheMaxWidth;		// The width that the node can be in width
}
