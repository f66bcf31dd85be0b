/*
 * On Start, builds and draws a top bar of four image buttons through the shared UI handler held in
 * GlobalVariables. The bar's width is capped at 480 points or the screen's shorter side. The New
 * and End calls pair up one to one, indented to mirror the container, row, column and image
 * nesting.
 */
using System;
using UnityEngine;
using System.Linq;
		[Serializable()]
		public class UiInteractiveAnimalsControlsTop : MonoBehaviour 
		{
			public virtual void Start () 
			{
				var theUiHandler = GlobalVariables.UiHandlerScript;

				var retPixels = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
				
				// Pixels divided by the retina factor give points. E.g. 1242x2208 at 3 gives
				// 414x736, and the smaller side, 414, stays under the 480 cap.
				var screenSize = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution / retPixels;
				
				var theMinDimension = Mathf.Min(screenSize.x,screenSize.y);
		
				theMinDimension = Mathf.Min(480,theMinDimension);

				theUiHandler.Init(this.gameObject);
				theUiHandler.SetMaxPointWidth(theMinDimension);
		
				theUiHandler.New("InvisibleContainerTop");
					theUiHandler.New("TopBottomRow");
							theUiHandler.New("TopBottomColumn");
								theUiHandler.Image("ImageButtonOne","LoadOneImageButton");
							theUiHandler.End();
							theUiHandler.New("TopBottomColumn");
								theUiHandler.Image("ImageButtonTwo","LoadTwoImageButton");
							theUiHandler.End();
							theUiHandler.New("TopBottomColumn");
								theUiHandler.Image("ImageButtonThree","LoadThreeImageButton");
							theUiHandler.End();
							theUiHandler.New("TopBottomColumn");
								theUiHandler.Image("ImageButtonFour","LoadFourImageButton");
							theUiHandler.End();
					theUiHandler.End();
				theUiHandler.End();

		
				theUiHandler.Draw();
			}
		}
