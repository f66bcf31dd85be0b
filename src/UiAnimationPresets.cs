/*
 * Adds named animation prefabs from the global UiHandler as children of this object when it wakes,
 * and points each one at this object. For each name in UiAnimations, the first preset with that
 * name is instantiated. Any of the four animator components found on it get this object as their
 * target, and an opC_H_InstantiateDestroy on it gets this object as its only entry in
 * GameObjectsToDestroy.
 */
using UnityEngine;

[System.Serializable]
public class UiAnimationPresets : MonoBehaviour {

	public string[] UiAnimations;
	
	public UiHandler Ui;

	public void Awake ()
	{
		Ui = GlobalVariables.UiHandlerScript;
		AddAllUiAnimationPresets();
	}

	public void AddAllUiAnimationPresets ()
	{
		for (var i = 0; i < UiAnimations.Length; i++) {
			AddUiAnimationPreset(UiAnimations[i]);
		}
	}

	public GameObject AddUiAnimationPreset (string TheName)
	{
		// Returns the first instance made, or null when no preset has that name.
		for (var i = 0; i < Ui.UiAnimations.Length; i++) {
			if (Ui.UiAnimations[i].TheName == TheName){
				var MyAnimation = Instantiate(Ui.UiAnimations[i].ThePrefab, Vector3.zero, Quaternion.identity) as GameObject;
				// Passing false keeps the prefab's local position, rotation and scale under the
				// new parent.
				MyAnimation.transform.SetParent(this.gameObject.transform, false);

				var MyUiAnimatePosition = MyAnimation.GetComponent(typeof(UiAnimatePosition)) as UiAnimatePosition;
				if (MyUiAnimatePosition)
					MyUiAnimatePosition.SetGameObjectToAnimate(this.gameObject);
				var MyUiAnimateScale = MyAnimation.GetComponent(typeof(UiAnimateScale)) as UiAnimateScale;
				if (MyUiAnimateScale)
					MyUiAnimateScale.SetGameObjectToAnimate(this.gameObject);
				var MyUiAnimateCanvasGroupAlpha = MyAnimation.GetComponent(typeof(UiAnimateCanvasGroupAlpha)) as UiAnimateCanvasGroupAlpha;
				if (MyUiAnimateCanvasGroupAlpha)
					MyUiAnimateCanvasGroupAlpha.SetGameObjectToAnimate(this.gameObject);
				var MyUiAnimateRotation = MyAnimation.GetComponent(typeof(UiAnimateRotation)) as UiAnimateRotation;
				if (MyUiAnimateRotation)
					MyUiAnimateRotation.SetGameObjectToAnimate(this.gameObject);
				
				GameObject[] TheGameObjectsToDestroy = null;
				var MyOpC_H_InstantiateDestroy = MyAnimation.GetComponent(typeof(opC_H_InstantiateDestroy)) as opC_H_InstantiateDestroy;
				if (MyOpC_H_InstantiateDestroy){
					TheGameObjectsToDestroy = new GameObject[1];
					TheGameObjectsToDestroy[0] = this.gameObject;
					MyOpC_H_InstantiateDestroy.GameObjectsToDestroy = TheGameObjectsToDestroy;
				}

				return MyAnimation;
			}
		}
		return null;
	}

}
