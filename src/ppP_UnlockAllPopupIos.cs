/*
 * At Start, builds an upgrade offer on the shared UiHandler, at most 640 points wide or the
 * shorter screen side. DidBuyAll selects one of four layouts. Three are bottom pages with
 * different wording, each with an accept button and a restore button. The fourth is a full page
 * with accept, restore and close buttons. Every layout starts with Init and SetMaxPointWidth,
 * nests Row, Column and InlineContainer blocks between New and End, and ends with Draw.
 */
using UnityEngine;

[System.Serializable]
public class ppP_UnlockAllPopupIos : MonoBehaviour
{

		public GameObject AcceptGameObject;
		public GameObject RestoreGameObject;
		public GameObject CloseGameObject;

		// Use this for initialization
		void Start ()
		{
				var TheUiHandler = GlobalVariables.UiHandlerScript;
				var retinaFactor = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
				var screenpixelResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution / retinaFactor;
				var contentWidth = Mathf.Min (screenpixelResolution.x, screenpixelResolution.y);
				// Example: 1242×2208 px at 3 pixels per point gives 414×736 points, so the width
				// is 414, under the 640 cap.
				contentWidth = Mathf.Min (640, contentWidth);
		
				// Fixed to "3" here, so only the last branch runs; the other branches are the
				// alternative layouts this value can select.
				var DidBuyAll = "3";
		
				if (DidBuyAll == "0") {

						TheUiHandler.Init (gameObject);
						TheUiHandler.SetMaxPointWidth (contentWidth);
						TheUiHandler.New ("BottomPage");

						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.Text ("Bold", "Unlock all & remove ads.");
						TheUiHandler.End ();
						TheUiHandler.End ();
				
				
						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.New ("InlineContainer");
						// The accept button and the restore button each get their own Row, Column
						// and InlineContainer, so they stack vertically.
						TheUiHandler.Button ("ButtonNoDelay", "Yes, Upgrade Me Now.", AcceptGameObject);
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();
				
						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.New ("InlineContainer");
						TheUiHandler.Button ("GreyButtonNoDelay", "Restore Old Upgrade", RestoreGameObject);
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();
						// This fourth End closes the BottomPage; the three before it close the
						// restore button's InlineContainer, Column and Row.
						TheUiHandler.End ();	
						TheUiHandler.Draw ();
				} else if (DidBuyAll == "1") {
				
						TheUiHandler.Init (gameObject);
						TheUiHandler.SetMaxPointWidth (contentWidth);
						TheUiHandler.New ("BottomPage");
						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.Text ("Bold", "Theres only one way to childrens hearts...");
						TheUiHandler.Text ("Paragraph", "...and thats unlocked apps.");
						TheUiHandler.End ();
						TheUiHandler.End ();
				
				
						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.New ("InlineContainer");
						TheUiHandler.Button ("ButtonNoDelay", "Yes, make me a great parent!", AcceptGameObject);
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();
				
						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.New ("InlineContainer");
						TheUiHandler.Button ("GreyButtonNoDelay", "Restore Purchases", RestoreGameObject);
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();
				
						TheUiHandler.Draw ();
				} else if (DidBuyAll == "2") {
				
						TheUiHandler.Init (gameObject);
						TheUiHandler.SetMaxPointWidth (contentWidth);
						TheUiHandler.New ("BottomPage");
						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.Text ("Bold", "Unlock & remove ads.");
						TheUiHandler.Text ("Paragraph", "Limited offer, Upgrade Now.");
						TheUiHandler.End ();
						TheUiHandler.End ();
				
				
						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.New ("InlineContainer");
						TheUiHandler.Button ("ButtonNoDelay", "Yes, Claim My Upgrade Now.", AcceptGameObject);
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();
				
						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.New ("InlineContainer");
						TheUiHandler.Button ("GreyButtonNoDelay", "Restore My Upgrade.", RestoreGameObject);
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();
				
						TheUiHandler.Draw ();
				} else if (DidBuyAll == "3") {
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
						// Uses the "Button" style, while the accept buttons in the other branches
						// use "ButtonNoDelay".
						TheUiHandler.Button ("Button", "Yes, I want to unlock now!", AcceptGameObject);
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();
				
						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.New ("InlineContainer");
						TheUiHandler.Button ("GreyButtonNoDelay", "Restore My Upgrade.", RestoreGameObject);
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();

						TheUiHandler.New ("Row");
						TheUiHandler.New ("Column");
						TheUiHandler.New ("InlineContainer");
						// Only this layout has a close button; the bottom pages offer accept and
						// restore buttons only.
						TheUiHandler.Button ("GreyButtonNoDelay", "I'll unlock later.", CloseGameObject);
						TheUiHandler.End ();
						TheUiHandler.End ();
						TheUiHandler.End ();
				
						
						// Closes the Page; each of the three button rows above already closed its
						// own InlineContainer, Column and Row.
						TheUiHandler.End ();	
						TheUiHandler.Draw ();
				}
		}
}
