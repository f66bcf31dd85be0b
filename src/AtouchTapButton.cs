/*
 * A tap button that, unless it is inactive or cooling down, sends TriggerIdFromSendMessage with
 * TriggerId to each listed object and spawns the listed prefabs at the origin. Spawning happens on
 * each tap, or, when InstantiateOnDestroy is set, once when the button is destroyed after at least
 * one tap.
 */
using UnityEngine;

[System.Serializable]
public class AtouchTapButton : MonoBehaviour {

	public bool IsActive = true;
	public GameObject[] InstantiateWhenTapped;
	public bool InstantiateOnDestroy = true;
	private bool WasTapped;
	public GameObject[] SendTriggerIdToGameObjects;
	public string TriggerId;
	public int FramesUntilButtonReactivationAfterTap = 10;
	private int AnimationClock;
	
	public virtual void FixedUpdate () {
		// Counts down once per fixed physics step, so with a 0.02 s step a value of 10 blocks taps
		// for 0.2 s.
		if (AnimationClock > 0){
			AnimationClock -=1;
		}
	}
	
	public virtual void Update () {
		if (AtouchGestures.SingleTapOnCollider(GetComponent<Collider>())){
			OnTap();
		}
	}
	
	public virtual void OnTap(){
		
		if (!IsActive || AnimationClock != 0){
			return;
		}
		
		var i = 0;
		while (i < SendTriggerIdToGameObjects.Length ){
			SendTriggerIdToGameObjects[i].SendMessage("TriggerIdFromSendMessage",TriggerId, SendMessageOptions.DontRequireReceiver);
			i ++;
		}
		
		if (InstantiateOnDestroy == false && InstantiateWhenTapped.Length > 0){
			i = 0;
			while (i < InstantiateWhenTapped.Length ){
				Instantiate(InstantiateWhenTapped[i],Vector3.zero, Quaternion.identity);
				i ++;
			}
		}
		
		WasTapped = true;
		AnimationClock = FramesUntilButtonReactivationAfterTap;
		
	}
	
	public virtual void OnDestroy(){
		
		if (InstantiateOnDestroy && WasTapped && InstantiateWhenTapped.Length > 0){
			for (var i = 0; i < InstantiateWhenTapped.Length; i++){
				Instantiate(InstantiateWhenTapped[i], Vector3.zero, Quaternion.identity);	
			}
		}
	}
	
}
