/*
 * Component that only holds one GameObject reference set in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class GameObjectVariable : MonoBehaviour
{
		public GameObject TheGameObject;

}
