/*
 * Named group of retina image variants, matched against the handler's groups by TheName.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class RetinaImages {
	public string TheName;
	public RetinaImage[] RetinaImageCollection;
}
