/*
 * Pairs an int array with a time stamp; opC_To2_TapCollider fills it with finger ids and
 * Time.time.
 */
using UnityEngine;

// TapStartHistory entries

[System.Serializable]
public class CLASS_opC_To2_IntArrayAtTime {
	public CLASS_opC_To2_IntArrayAtTime () {}
	
	public int[] IntArray;
	
	public float TheTime;
}
