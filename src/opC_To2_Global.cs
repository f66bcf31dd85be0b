/*
 * Holds the one static opC_To2_Handler reference whose Touches the opC_To2 gesture and collider
 * components read.
 */
using UnityEngine;

[System.Serializable]
public class opC_To2_Global : MonoBehaviour {
	
	[System.NonSerialized]
	public static opC_To2_Handler opC_To2_HandlerScript;
	
}
