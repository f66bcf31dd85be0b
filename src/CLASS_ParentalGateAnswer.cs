/*
 * Pairs an answer label with the GameObject given to that answer's button.
 */
using UnityEngine;

[System.Serializable]
public class CLASS_ParentalGateAnswer
{
		public string TheString ;
		public GameObject TheGameObject;

}
