/*
 * Builds and draws a popup through the shared UI handler: an optional header and message, then one
 * button tied to ButtonGameObject. The button is labelled with the given text, or "Ok" when that
 * is null or empty. The width is capped at 320 points or the screen's shorter side in points,
 * whichever is smaller.
 */
using System;
using UnityEngine;
using System.Linq;
		[Serializable()]
		public class ppSE_UiAlert : MonoBehaviour 
		{
			public virtual void AddPopup (string TheHeader,string TheMessage, string TheButtonText,GameObject ButtonGameObject) 
			{
				var theUiHandler = GlobalVariables.UiHandlerScript;

				var retPixels = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
				
				var screenSize = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution / retPixels;
				
				var theMinDimension = Mathf.Min(screenSize.x,screenSize.y);

				theMinDimension = Mathf.Min(320,theMinDimension);
				
				theUiHandler.Init(this.gameObject);
				theUiHandler.SetMaxPointWidth(theMinDimension);
		
				theUiHandler.New("Popup");
					theUiHandler.New("Row");
						theUiHandler.New("Column");
		
						// A null or empty header or message is left out rather than drawn blank.
						if (!String.IsNullOrEmpty(TheHeader))
							theUiHandler.Text("Header",TheHeader);
						if (!String.IsNullOrEmpty(TheMessage))
							theUiHandler.Text("Paragraph",TheMessage);
		
						if (String.IsNullOrEmpty(TheButtonText))
							TheButtonText = "Ok";
							
						theUiHandler.New("InlineContainer");
						theUiHandler.Button("Button",TheButtonText,ButtonGameObject);
						theUiHandler.End();
		
						theUiHandler.End();
					theUiHandler.End();
				theUiHandler.End();
		
				theUiHandler.Draw();
			}
		}
