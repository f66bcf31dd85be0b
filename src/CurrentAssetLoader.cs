/*
 * Replaces the content under a named root. Awake finds the root by name. Start destroys the root's
 * current children, spawns a copy of the prefab at the prefab's own position and rotation, parents
 * it to the root keeping its world pose, and then destroys this loader's own GameObject.
 */
using UnityEngine;

[System.Serializable]
public class CurrentAssetLoader : MonoBehaviour
{
		public string RootGameObjectName = "AnimalRoot";
		private GameObject RootGameObject;
		public GameObject GameObjectToInstantiate;

		public void Awake ()
		{
				RootGameObject = GameObject.Find(RootGameObjectName);
		}

		public void Start ()
		{
				foreach (Transform TheChildTransform in RootGameObject.transform) {
						Destroy (TheChildTransform.gameObject);
				}
				var TargetPosition = GameObjectToInstantiate.transform.position;
				var TargetRotation = GameObjectToInstantiate.transform.rotation;
				var InstantiatedGameObject = Instantiate (GameObjectToInstantiate,TargetPosition,TargetRotation) as GameObject;
				(InstantiatedGameObject.transform as Transform).SetParent (RootGameObject.transform, true);
				Destroy(gameObject);
		}
}
