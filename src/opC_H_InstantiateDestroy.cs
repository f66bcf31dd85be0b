using UnityEngine;

/// <summary>
/// A matching trigger id starts a count of DelayFrames fixed steps; at its end the listed objects
/// are instantiated at the origin and the others destroyed. DelayFrames 0 acts on the next step.
/// </summary>
[System.Serializable]
public class opC_H_InstantiateDestroy : MonoBehaviour {
	
	public string[] TriggerIds;
	
	public int DelayFrames;
	
	public GameObject[] GameObjectsToInstantiate;
	
	public GameObject[] GameObjectsToDestroy;
	
	// -1 while idle, otherwise the fixed steps counted since the trigger.
	private int Clock = -1;
	
	public void TriggerIdFromSendMessage (string RecivedTriggerId){
		for (var i = 0; i < TriggerIds.Length; i++){
			if (RecivedTriggerId == TriggerIds[i])
				Clock = 0;
		}
	}
	
	public void FixedUpdate (){
		if (Clock < 0)
			return;
		if (Clock >= DelayFrames){
			Clock = -1;
			for (var i = 0; i < GameObjectsToInstantiate.Length; i++){
				Instantiate(GameObjectsToInstantiate[i], Vector3.zero, Quaternion.identity);
			}
			for (var j = 0; j < GameObjectsToDestroy.Length; j++){
				if (GameObjectsToDestroy[j])
					Destroy(GameObjectsToDestroy[j]);
			}
		} else {
			Clock++;
		}
	}
	
}
