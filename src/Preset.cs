/*
 * Pairs a name with a prefab; a preset whose TheName matches an existing handler entry replaces
 * it, otherwise it is appended.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Preset {
	public string TheName;
	public GameObject ThePrefab;
}
