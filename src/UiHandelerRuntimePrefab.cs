using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers this object's element, animation and retina image sets with the shared UiHandler in
/// Awake, replacing entries whose TheName matches and appending the rest.
/// </summary>
[System.Serializable]
public class UiHandelerRuntimePrefab : MonoBehaviour {
	/// <summary>
	/// When true, every template is first instantiated under a hidden root, and the old handler
	/// references are handed to the copies.
	/// </summary>
	public bool RuntimePrefabs;
	private UiHandler Ui;					//the UiHandler, that contains the current References to the Prefabs
	private static GameObject SharedRootfolder;	//the root made by the first of these, hidden and so out of reach of GameObject.Find
	public Preset[] UiElements;
	public Preset[]UiAnimations;
	public RetinaImages[] UiRetinaImages;
	// =========================================================================================================================================
	public virtual int SortByRetinaAboveAscending( RetinaImage itemA,  RetinaImage itemB) {
		// Orders a collection by RetinaAbove from lowest to highest, so a search can stop at the
		// first threshold that is not smaller.
		return itemA.RetinaAbove > itemB.RetinaAbove ? +1 : itemA.RetinaAbove < itemB.RetinaAbove ? -1 : 0;
	}

	/// <summary>
	/// This runs in Awake, so GlobalVariables.UiHandlerScript must already be assigned, otherwise
	/// Ui is null and the first access to its arrays throws.
	/// </summary>
	public virtual void Awake() {
		// Make the Input object handle
		Ui = GlobalVariables.UiHandlerScript;

		//which GameObjectVariable object and which GameObject have we found
		GameObjectVariable ObjectVariable = null;
		GameObject TheGameObject = null;


		// Create a Runtime folder
		GameObject Rootfolder = null;
		if (this.RuntimePrefabs) {
			// Reuses an existing root by name, or the hidden one an earlier component made, so
			// several of these components share one holder instead of each creating its own.
			Rootfolder = GameObject.Find("RuntimePrefabsRoot");
			if (!Rootfolder) Rootfolder = SharedRootfolder;
			if (!Rootfolder) {
				Rootfolder = new GameObject();
				Rootfolder.name = "RuntimePrefabsRoot";
			}
			SharedRootfolder = Rootfolder;
			// The root is activated while the copies are made and hidden again at the end, so the
			// copies end up inactive.
			Rootfolder.SetActive(true);
		}


		
		//Integer variables
		int i = default(int);
		int j = default(int);
		int k = default(int);
		int l = default(int);
		int p = default(int);
		int q = default(int);

		//An array to store if a Ui element is already listed in the UiHandler		
		bool[] TargetUiHandledInput = null;
		
		int UiHandelersNumberOfUiElements = 0;
		
		
		
		
		
		
		
		
		
		
		
		// go over all New TargetUie and find which are new
		if (this.RuntimePrefabs) {
			// Instantiation has to happen before the name matching, because the matching step
			// reads GameObjectVariable from the copies and not from the original templates.
			for (i = 0; i < UiElements.Length; i++) {
				// First instantiate the prefab
				TheGameObject = GameObject.Instantiate(this.UiElements[i].ThePrefab);
				
				// Make the object a child of the adapter
				TheGameObject.transform.SetParent(Rootfolder.transform, false);
				
				// store back the instantiated Prefab into the ui Element list
				this.UiElements[i].ThePrefab = TheGameObject;
			}
		}
		
		//count how many elements are there in the current Ui
		UiHandelersNumberOfUiElements = Ui.UiElements.Length;
		
		//Initialize the array
		TargetUiHandledInput = new bool[UiElements.Length];
		
		//for all the UiHandelers current Ui set
		for (i = 0; i < UiHandelersNumberOfUiElements; i++) {
			
			//For all the new Ui
			for (j = 0; j < UiElements.Length; j++) {
				
				//if the UiHandLer referance equals the new references
				if (Ui.UiElements[i].TheName == this.UiElements[j].TheName) {
					
					//Only for a Runtime prefab do we have to re-reference the Prefabs
					if (this.RuntimePrefabs) {
						
						//Get refance to the new runtime prefab
						TheGameObject = UiElements[j].ThePrefab;
						
						//if the object has a gameObjectVariable, asign the new references to it
						ObjectVariable = (GameObjectVariable)TheGameObject.GetComponent(typeof(GameObjectVariable));
						// The copy receives the prefab that the handler held before, and the
						// handler slot is only overwritten after that.
						if (ObjectVariable) {
							// If the same name appears twice in the new set, the later one wins
							// the slot, but both are still marked as handled.
							ObjectVariable.TheGameObject = Ui.UiElements[i].ThePrefab;
						}
					}
					
					//store the current Ui in the Handler
					Ui.UiElements[i] = this.UiElements[j];
					
					//Tell that is already stored
					TargetUiHandledInput[j] = true;
				}
			}
		}
		
		//Check for all that is not stored already
		UnityScript.Lang.Array NewNotStoredPresets = new UnityScript.Lang.Array();
		// Every new entry whose name matched no existing one is queued here for appending, in its
		// original order.
		for (i = 0; i < TargetUiHandledInput.Length; i++) {
			if (!TargetUiHandledInput[i]) {
				NewNotStoredPresets.push(i);
			}
		}
		
		//create a len adding array
		Preset[] NewUiElements = new Preset[UiHandelersNumberOfUiElements + NewNotStoredPresets.length];
		
		//first store the current
		for (i = 0; i < UiHandelersNumberOfUiElements; i++) {
			NewUiElements[i] = Ui.UiElements[i];
		}
		
		//second refrence to the new not stored
		for (i = 0; i < NewNotStoredPresets.length; i++) {
			// NewNotStoredPresets holds boxed ints, so they are unboxed before being used as an
			// index.
			NewUiElements[UiHandelersNumberOfUiElements + i] = UiElements[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(NewNotStoredPresets[i])];
		}
		
		//The new referance
		Ui.UiElements = NewUiElements;
		
		
		
		
		
		
		
		
		// go over all New TargetUiAnimation and find which are new
		
		// In case that we have instantiated the elements first
		//First instantiate
		if (this.RuntimePrefabs) {
			// Same pass as for elements, this time for animations; the rules are identical.
			for (i = 0; i < UiAnimations.Length; i++) {
				//First instantiate the prefab
				TheGameObject = GameObject.Instantiate(this.UiAnimations[i].ThePrefab);
				
				// Make the object a child of the adapter
				TheGameObject.transform.SetParent(Rootfolder.transform, false);
				
				// store back the instantiated Prefab into the ui Element list
				this.UiAnimations[i].ThePrefab = TheGameObject;
			}
		}
		
		//count how many elements are there in the current Ui
		UiHandelersNumberOfUiElements = Ui.UiAnimations.Length;
		
		//Initialize the array
		TargetUiHandledInput = new bool[UiAnimations.Length];
		
		//for all the UiHandelers current Ui set
		for (i = 0; i < UiHandelersNumberOfUiElements; i++) {
			
			//For all the new Ui
			for (j = 0; j < UiAnimations.Length; j++) {
				
				//if the UiHandLer referance equals the new references
				if (Ui.UiAnimations[i].TheName == this.UiAnimations[j].TheName) {
					
					//Only for a Runtime prefab do we have to re-reference the Prefabs
					if (this.RuntimePrefabs) {
						
						//Get refance to the new runtime prefab
						TheGameObject = UiAnimations[j].ThePrefab;
						
						//if the object has a gameObjectVariable, asign the new references to it
						ObjectVariable = (GameObjectVariable)TheGameObject.GetComponent(typeof(GameObjectVariable));
						if (ObjectVariable) {
							ObjectVariable.TheGameObject = Ui.UiAnimations[i].ThePrefab;
						}
					}
					
					//store the current Ui in the Handler
					Ui.UiAnimations[i] = this.UiAnimations[j];
					
					//Tell that is already stored
					TargetUiHandledInput[j] = true;
				}
			}
		}
		
		//Check for all that is not stored already
		UnityScript.Lang.Array NewNotStoredPresetsAnimations = new UnityScript.Lang.Array();
		for (k = 0; k < TargetUiHandledInput.Length; k++) {
			if (!TargetUiHandledInput[k]) {
				NewNotStoredPresetsAnimations.push(k);
			}
		}
		
		//create a len adding array
		Preset[] NewAnimations = new Preset[UiHandelersNumberOfUiElements + NewNotStoredPresetsAnimations.length];
		
		//first store the current
		for (k = 0; k < UiHandelersNumberOfUiElements; k++) {
			NewAnimations[k] = Ui.UiAnimations[k];
		}
		
		//second refrence to the new not stored
		for (k = 0; k < NewNotStoredPresetsAnimations.length; k++) {
			NewAnimations[UiHandelersNumberOfUiElements + k] =
				UiAnimations[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(NewNotStoredPresetsAnimations[k])];
		}
		
		//The new referance
		Ui.UiAnimations = NewAnimations;
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		// go over all UiRetinaImages
		
		// In case that we have instantiated the elements first
		//First instantiate
		if (this.RuntimePrefabs) {
			for (l = 0; l < UiRetinaImages.Length; l++) {
				
				//First sort the array
				System.Array.Sort(UiRetinaImages[l].RetinaImageCollection,this.SortByRetinaAboveAscending);
				
				for (p = 0; p < UiRetinaImages[l].RetinaImageCollection.Length; p++) {
					//First instantiate the prefab
					TheGameObject = GameObject.Instantiate(this.UiRetinaImages[l].RetinaImageCollection[p].ThePrefab);
					
					// Make the object a child of the adapter
					TheGameObject.transform.SetParent(Rootfolder.transform, false);
					
					//rename it
					TheGameObject.name = TheGameObject.name + p;
					
					// store back the instantiated Prefab into the ui Element list
					this.UiRetinaImages[l].RetinaImageCollection[p].ThePrefab = TheGameObject;
				}
			}
		}
		
		//count how many elements are there in the current Ui
		UiHandelersNumberOfUiElements = Ui.UiRetinaImages.Length;
		TargetUiHandledInput = new bool[UiRetinaImages.Length]; //Initialize the array
		
		//for all the UiHandelers current Ui set
		for (l = 0; l < UiHandelersNumberOfUiElements; l++) {
			
			//For all the new Ui
			for (p = 0; p < UiRetinaImages.Length; p++) {
				
				//if the UiHandLer referance equals the new references
				if (Ui.UiRetinaImages[l].TheName == this.UiRetinaImages[p].TheName) {
					
					//Only for a Runtime prefab do we have to re-reference the Prefabs
					if (this.RuntimePrefabs) {
						
						//First sort the array
						System.Array.Sort(Ui.UiRetinaImages[l].RetinaImageCollection,this.SortByRetinaAboveAscending);
						
						// Each new retina copy is paired with the old image of the first threshold
						// at least as large as its own.
						for (q = 0; q < UiRetinaImages[p].RetinaImageCollection.Length; q++) {
							
							//Get refance to the new runtime prefab
							RetinaImage TempRetinaImage = UiRetinaImages[p].RetinaImageCollection[q];
							int m1 = 0;
							// The loop stops one short of the end, so when nothing matches, m1
							// falls back to the last old image.
							for (m1 = 0; m1 < Ui.UiRetinaImages[l].RetinaImageCollection.Length-1; m1++) {
								
								RetinaImage RetinaImage1 = Ui.UiRetinaImages[l].RetinaImageCollection[m1];
								
								// Example: old thresholds 1, 2, 3 and a new one of 1.5 stop at m1
								// = 1.
								if (TempRetinaImage.RetinaAbove <= RetinaImage1.RetinaAbove) { break; }
							}
							
							//Get refance to the new runtime prefab
							TheGameObject = UiRetinaImages[p].RetinaImageCollection[q].ThePrefab;
							
							//if the object has a gameObjectVariable, asign the new references to it
							ObjectVariable = (GameObjectVariable)TheGameObject.GetComponent(typeof(GameObjectVariable));
							// An empty old collection has no image to hand on.
							if (ObjectVariable && Ui.UiRetinaImages[l].RetinaImageCollection.Length > 0) {
								ObjectVariable.TheGameObject = Ui.UiRetinaImages[l].RetinaImageCollection[m1].ThePrefab;
							}
		
						}
					}
					
					//store the current Ui in the Handler
					Ui.UiRetinaImages[l] = this.UiRetinaImages[p];
					
					//Tell that is already stored
					TargetUiHandledInput[p] = true;
				}
			}
		}
		
		//Check for all that is not stored already
		UnityScript.Lang.Array NewNotStoredPresetsUiRetinaImages = new UnityScript.Lang.Array();
		for (l = 0; l < TargetUiHandledInput.Length; l++) {
			if (!TargetUiHandledInput[l]) {
				NewNotStoredPresetsUiRetinaImages.push(l);
			}
		}
		
		//create a len adding array
		RetinaImages[] NewUiRetinaImages = new RetinaImages[UiHandelersNumberOfUiElements + NewNotStoredPresetsUiRetinaImages.length];
		
		//first store the current
		for (l = 0; l < UiHandelersNumberOfUiElements; l++) {
			NewUiRetinaImages[l] = Ui.UiRetinaImages[l];
		}
		
		//second refrence to the new not stored
		for (l = 0; l < NewNotStoredPresetsUiRetinaImages.length; l++) {
			NewUiRetinaImages[UiHandelersNumberOfUiElements + l] =
				UiRetinaImages[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(NewNotStoredPresetsUiRetinaImages[l])];
		}
		
		//The new referance
		Ui.UiRetinaImages = NewUiRetinaImages;
		
		
		
		
		
		
		
		// Hide the root if used
		if (this.RuntimePrefabs) {
			// Hiding the root keeps the copied templates out of the scene while still leaving them
			// available to be cloned.
			Rootfolder.SetActive(false);
		}
	}
	public virtual void Main() {
	}
}
