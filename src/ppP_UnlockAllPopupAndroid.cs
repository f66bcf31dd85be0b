/*
 * At Start, builds an unlock offer on the shared UiHandler, at most 640 points wide or the shorter
 * screen side. DidBuyAll picks one of two layouts. One is a bottom page with a header and a single
 * OK button. The other is a full page with a bold line, an accept button and a close button. Both
 * close their nested New/End blocks before Draw, and the buttons are wired to AcceptGameObject or
 * CloseGameObject.
 */
using UnityEngine;

[System.Serializable]
public class ppP_UnlockAllPopupAndroid : MonoBehaviour
{

		public GameObject AcceptGameObject;
		public GameObject CloseGameObject;

		// Use this for initialization
		void Start ()
		{
		
				var TheUiHandler = GlobalVariables.UiHandlerScript;
				var retinaFactor = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
				var screenpixelResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution / retinaFactor;
				var contentWidth = Mathf.Min (screenpixelResolution.x, screenpixelResolution.y);
				contentWidth = Mathf.Min (640, contentWidth);
		
				// Set to "1" here, so the Page layout with both accept and close buttons is shown;
				// a value other than "0" or "1" would build nothing.
				var DidBuyAll = "1";
		
				if (DidBuyAll == "0") {
						TheUiHandler.Init (gameObject);
						TheUiHandler.SetMaxPointWidth (contentWidth);
						TheUiHandler.New ("BottomPage");

						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");

						TheUiHandler.Text ("Header", "Unlock All Animals!");
						TheUiHandler.Text ("Paragraph", "You deserve the full experience!");

						// Closes Column and Row so that the button starts a new row.
						TheUiHandler.End ();
						TheUiHandler.End ();

						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.New ("InlineContainer");
						TheUiHandler.Button ("ButtonNoDelay", "OK", AcceptGameObject);
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.Draw ();
				} else if (DidBuyAll == "1") {
						TheUiHandler.Init (gameObject);
						TheUiHandler.SetMaxPointWidth (contentWidth);
				
						TheUiHandler.New ("Page");

						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.Text ("Bold", "Unlock All Puzzles.");
						TheUiHandler.End ();
						TheUiHandler.End ();
				
						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.New ("InlineContainer");
						TheUiHandler.Button ("ButtonNoDelay", "Yes, I want to unlock now!", AcceptGameObject);
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();
				
						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.New ("InlineContainer");
						TheUiHandler.Button ("GreyButtonNoDelay", "I'll unlock later.", CloseGameObject);
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();
						// This fourth End closes the Page, after the close button's
						// InlineContainer, Column and Row.
						TheUiHandler.End ();	
						TheUiHandler.Draw ();
				}
		}
}
