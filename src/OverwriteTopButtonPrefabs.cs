/*
 * At Start, picks the TopButtons entry at Index and spawns its StartAnimal at the origin. For each
 * retina image in the global UiHandler whose name matches one of four load-button names, it
 * replaces that image's collection with the entry's matching array.
 */
using UnityEngine;

[System.Serializable]
public class TopButtons
{

    public GameObject StartAnimal;
    public RetinaImage[] ButtonOne;
    public RetinaImage[] ButtonTwo;
    public RetinaImage[] ButtonThree;
    public RetinaImage[] ButtonFour;
}
[System.Serializable]
public class OverwriteTopButtonPrefabs : MonoBehaviour
{
    public int Index;
    public TopButtons[] TheTopButtons;

    // Use this for initialization
    public void Start()
    {
        var TheUiHandler = GlobalVariables.UiHandlerScript;
        var InstantiatedGameObject = Instantiate(TheTopButtons[Index].StartAnimal, Vector3.zero, Quaternion.identity) as GameObject;

        int i;
        for (i = 0; i < TheUiHandler.UiRetinaImages.Length; i++)
        {
            var TheUiRetinaImage = TheUiHandler.UiRetinaImages[i];
            // Images with any other name keep their collection. The entry's array is assigned as
            // it stands, so an empty array goes straight to the image.
            switch (TheUiRetinaImage.TheName)
            {
                case "LoadOneImageButton":
                    TheUiRetinaImage.RetinaImageCollection = TheTopButtons[Index].ButtonOne;
                    break;
                case "LoadTwoImageButton":
                    TheUiRetinaImage.RetinaImageCollection = TheTopButtons[Index].ButtonTwo;
                    break;
                case "LoadThreeImageButton":
                    TheUiRetinaImage.RetinaImageCollection = TheTopButtons[Index].ButtonThree;
                    break;
                case "LoadFourImageButton":
                    TheUiRetinaImage.RetinaImageCollection = TheTopButtons[Index].ButtonFour;
                    break;

            }
        }

    }

}
