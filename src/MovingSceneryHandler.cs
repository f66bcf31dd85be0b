/*
 * Scrolls a looping strip of scenery along z. Awake registers this instance globally and builds
 * SceneryParts prefab copies under a new root. Each FixedUpdate eases the real speed toward Speed
 * and advances Position, and DrawScenery wraps every section into the strip's length.
 */
using UnityEngine;

[System.Serializable]
public class MovingSceneryHandler : MonoBehaviour
{

		public GameObject SceneryPrefab;
		public float ScenerySectionLength;
		public int SceneryParts = 5;
		public float Speed = 0.1f;
		private float LerpSpeed;
	
		private GameObject[] SceneryGameObjects;
		private float Position;
		private float FullSceneryLength;
		private float StartPosition;

		//___________
		public void Awake ()
		{
				GlobalVariables.MovingSceneryHandlerScript = this;
				CreateScenery ();
		}
		//___________
		public void FixedUpdate ()
		{
				LerpSpeed = Mathf.Lerp (LerpSpeed, Speed, 0.15f);
				Position += LerpSpeed;
				DrawScenery ();
		}
		//___________
		public void DrawScenery ()
		{
				for (var i = 0; i<SceneryGameObjects.Length; i++) {
						// Example: 5 parts of length 10 give a full length of 50 and a shift of
						// 25. At Position 47, section 1 sits at z = (10 + 47) % 50 - 25 = -18.
						SceneryGameObjects [i].transform.position = new Vector3 (0, 0, ((ScenerySectionLength * i + Position) % FullSceneryLength) - StartPosition);

				}
		}
		//___________
		public void CreateScenery ()
		{
				var SceneryRoot = new GameObject ();
				SceneryRoot.name = "SceneryRoot";
				SceneryGameObjects = new GameObject[SceneryParts];
				FullSceneryLength = SceneryParts * ScenerySectionLength;
				StartPosition = FullSceneryLength * 0.5f;
				for (var i = 0; i<SceneryParts; i++) {
						SceneryGameObjects [i] = Instantiate (SceneryPrefab, Vector3.zero, Quaternion.identity) as GameObject;
						SceneryGameObjects [i].transform.SetParent (SceneryRoot.transform, false);
				}
				DrawScenery ();
		}
}
