/*
 * Shows a purchase-success popup. It is built in Awake, so the layout happens when the object is
 * first activated, before any Start, and the shared UiHandler must already be registered. It opens
 * Popup, Row and Column, adds a header, a paragraph and one button wired to ButtonGameObject,
 * closes every block and draws.
 */
using UnityEngine;

[System.Serializable]
public class ppP_UnlockAllSuccessAlert : MonoBehaviour
{

		public GameObject ButtonGameObject;

		// Use this for initialization
		public void Awake ()
		{
				var TheUiHandler = GlobalVariables.UiHandlerScript;
				var retinaFactor = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
				var screenpixelResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution / retinaFactor;
				var contentWidth = Mathf.Min (screenpixelResolution.x, screenpixelResolution.y);
				contentWidth = Mathf.Min (320, contentWidth);
		
				TheUiHandler.Init (gameObject);
				TheUiHandler.SetMaxPointWidth (contentWidth);
				TheUiHandler.New ("Popup");

				TheUiHandler.New ("Row");
				TheUiHandler.New ("Column");

				TheUiHandler.Text ("Header", "Purchase Successful!");
				TheUiHandler.Text ("Paragraph", "You unlocked all content forever!");
		
				TheUiHandler.New ("InlineContainer");
				TheUiHandler.Button ("Button", "Great!", ButtonGameObject);
				// Closes only the InlineContainer; the three Ends after it close Column, Row and
				// Popup.
				TheUiHandler.End ();
					
				TheUiHandler.End ();
				TheUiHandler.End ();
				TheUiHandler.End ();
				TheUiHandler.Draw ();
		
		}
}
