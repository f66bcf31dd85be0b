/*
 * Spawns a button's objects after a fixed-step delay: FixedUpdate counts up to DelayFrames, then
 * InstantiateAll copies each prefab and passes the delay's target arrays to the copies that opt
 * in.
 */
using UnityEngine;

/// <summary>
/// Waits DelayFrames fixed steps from its creation, then spawns its objects at the origin, hands
/// them the button's targets, and destroys its own object.
/// </summary>
[System.Serializable]
public class UiInstantiateDelay : MonoBehaviour {
	
	public GameObject[] TheGameObjectsToInstantiate;
	
	public GameObject[] BroadcastToGameObjects;
	
	public GameObject[] SendMessageToGameObjects;
	
	public int DelayFrames;
	
	private int Clock = 0;
	
	public void FixedUpdate (){
		if (Clock < 0)
			return;
		// With DelayFrames 3 the counter passes 0, 1 and 2, and the fourth step fires; DelayFrames
		// 0 fires on the first step.
		if (Clock >= DelayFrames){
			// Destroy takes effect later, so -1 stops a second fixed step in the same frame from
			// spawning again.
			Clock = -1;
			InstantiateAll();
			Destroy(gameObject);
		} else {
			Clock++;
		}
	}
	
	public void InstantiateAll (){
		GameObject TempGameObject = null;
		opC_H_BroadCastTriggerId TempBroadCast = null;
		opC_H_SendMessageTriggerId TempSendMessage = null;
		
		for (var i = 0; i < TheGameObjectsToInstantiate.Length; i++){
			TempGameObject = Instantiate(TheGameObjectsToInstantiate[i], Vector3.zero, Quaternion.identity) as GameObject;
			
			TempBroadCast = TempGameObject.GetComponent(typeof(opC_H_BroadCastTriggerId)) as opC_H_BroadCastTriggerId;
			if (TempBroadCast && TempBroadCast.DoAddFromUiHandler)
				TempBroadCast.BroadcastToGameObjects = BroadcastToGameObjects;
			
			TempSendMessage = TempGameObject.GetComponent(typeof(opC_H_SendMessageTriggerId)) as opC_H_SendMessageTriggerId;
			if (TempSendMessage && TempSendMessage.DoAddFromUiHandler)
				TempSendMessage.SendMessageToGameObjects = SendMessageToGameObjects;
		}
	}
	
}
