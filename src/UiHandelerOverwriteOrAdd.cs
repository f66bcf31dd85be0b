/*
 * Merges this object's element, animation and retina-image presets into the global UiHandler when
 * it wakes. Each list is handled the same way: a handler entry whose TheName matches a local entry
 * is replaced in place, and local entries that matched nothing are appended in their own order.
 * For example, handler [a, b] and local [b2, c], where b2 is named b, become [a, b2, c].
 */
using UnityEngine;

[System.Serializable]
public class UiHandelerOverwriteOrAdd : MonoBehaviour {
	
	public string Name;
	
	private UiHandler Ui;
	
	public Preset[] UiElements;
	
	public Preset[] UiAnimations;
	
	public RetinaImages[] UiRetinaImages;

	public void Awake ()
	{
		Ui = GlobalVariables.UiHandlerScript;
		var i = 0;
		var ii = 0;
		bool[] UiElementsMatch = null;
		var UiElementsLength = 0;
		UiElementsLength = Ui.UiElements.Length;
		UiElementsMatch = new bool[UiElements.Length];
		for (i = 0; i < UiElementsLength; i++) {
			for(ii = 0; ii < UiElements.Length; ii++){
				// If several local entries share a name, the last one wins; if several handler
				// entries share a name, each is replaced.
				if (Ui.UiElements[i].TheName == UiElements[ii].TheName){
					Ui.UiElements[i] = UiElements[ii];
					UiElementsMatch[ii] = true;
				}
			}
		}
		// Collects the indices of local entries that replaced nothing; they come back boxed, hence
		// the int casts below.
		var MyArrayList = new UnityScript.Lang.Array();
		for (i = 0; i < UiElementsMatch.Length; i++) {
			if (!UiElementsMatch[i])
				MyArrayList.push(i);
		}
		// The new length is the handler length plus the unmatched count: 2 + 1 = 3 in the example.
		Preset[] TempPresets = new Preset[UiElementsLength + MyArrayList.length]; 
		for (i = 0; i < UiElementsLength; i++){
			TempPresets[i] = Ui.UiElements[i];
		}
		for (i = 0; i < MyArrayList.length; i++) {
			TempPresets[UiElementsLength + i] = UiElements[(int)MyArrayList[i]];
		}
		Ui.UiElements = TempPresets;


		var UiAnimationsLength = 0;
		UiAnimationsLength = Ui.UiAnimations.Length;
		// The match flags are reused, sized afresh for the animation list.
		UiElementsMatch = new bool[UiAnimations.Length];
		for (i = 0; i < UiAnimationsLength; i++) {
			for(ii = 0; ii < UiAnimations.Length; ii++){
				if (Ui.UiAnimations[i].TheName == UiAnimations[ii].TheName){
					Ui.UiAnimations[i] = UiAnimations[ii];
					UiElementsMatch[ii] = true;
				}
			}
		}
		MyArrayList = new UnityScript.Lang.Array();
		for (i = 0; i < UiElementsMatch.Length; i++) {
			if (!UiElementsMatch[i])
				MyArrayList.push(i);
		}
		Preset[] TempPresets2 = new Preset[UiAnimationsLength + MyArrayList.length]; 
		for (i = 0; i < UiAnimationsLength; i++){
			TempPresets2[i] = Ui.UiAnimations[i];
		}
		for (i = 0; i < MyArrayList.length; i++) {
			TempPresets2[UiAnimationsLength + i] = UiAnimations[(int)MyArrayList[i]];
		}
		Ui.UiAnimations = TempPresets2;



		// UiElementsLength is reused here to hold the retina-image count.
		UiElementsLength = Ui.UiRetinaImages.Length;
		UiElementsMatch = new bool[UiRetinaImages.Length];
		for (i = 0; i < UiElementsLength; i++) {
			for(ii = 0; ii < UiRetinaImages.Length; ii++){
				if (Ui.UiRetinaImages[i].TheName == UiRetinaImages[ii].TheName){
					Ui.UiRetinaImages[i] = UiRetinaImages[ii];
					UiElementsMatch[ii] = true;
				}
			}
		}
		MyArrayList = new UnityScript.Lang.Array();
		for (i = 0; i < UiElementsMatch.Length; i++) {
			if (!UiElementsMatch[i])
				MyArrayList.push(i);
		}
		RetinaImages[] TempRetinaImages = new RetinaImages[UiElementsLength + MyArrayList.length]; 
		for (i = 0; i < UiElementsLength; i++){
			TempRetinaImages[i] = Ui.UiRetinaImages[i];
		}
		for (i = 0; i < MyArrayList.length; i++) {
			TempRetinaImages[UiElementsLength + i] = UiRetinaImages[(int)MyArrayList[i]];
		}
		Ui.UiRetinaImages = TempRetinaImages;
	}

}
