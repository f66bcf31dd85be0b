/*
 * At Start, each UiButtonInstantiateOnClick on this object or its children receives every
 * GameObject in TheGameObjectsToInstantiate, one at a time. DoAppend chooses between the append
 * method and the add method.
 */
using UnityEngine;

[System.Serializable]
public class AddGameObjectToInstantiateToChildUiButtonInstantiateOnClick : MonoBehaviour
{
		public bool DoAppend;

		public GameObject[] TheGameObjectsToInstantiate;

		public void Start ()
		{
				// GetComponentsInChildren also returns a component on this object itself.
				var TheUiButtonInstantiateOnClickScriptComponents = GetComponentsInChildren<UiButtonInstantiateOnClick> ();
				for (var k = 0; k<TheUiButtonInstantiateOnClickScriptComponents.Length; k++) {
						for (var i = 0; i<TheGameObjectsToInstantiate.Length; i++) {
								if (DoAppend)
										TheUiButtonInstantiateOnClickScriptComponents [k].AppendGameObjectsToInstantiate (TheGameObjectsToInstantiate [i]);
								else
										TheUiButtonInstantiateOnClickScriptComponents [k].AddGameObjectsToInstantiate (TheGameObjectsToInstantiate [i]);
						}

				}
		}
}
