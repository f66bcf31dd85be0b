using UnityEngine;

[System.Serializable]
public class opC_H_UtilFunctions : MonoBehaviour {
	
	/// <summary>
	/// Shuffles the array in place (Fisher-Yates).
	/// </summary>
	public static void RandomizeBuiltinIntegerArray (int[] TheArray){
		for (int i = TheArray.Length - 1; i > 0; i--){
			int j = Random.Range(0, i + 1);
			int tmp = TheArray[i];
			TheArray[i] = TheArray[j];
			TheArray[j] = tmp;
		}
	}
	
}
