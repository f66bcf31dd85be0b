/*
 * Prefab paired with a RetinaAbove threshold; collections of these are sorted ascending by it.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class RetinaImage {
	public GameObject ThePrefab;
	public float RetinaAbove;
}
