/*
 * On Start, builds and draws a bottom bar of four image buttons through the shared UI handler in
 * GlobalVariables. The bar is capped at 480 points or the screen's shorter side in points. Its New
 * and End calls pair up one to one, indented to mirror the container, row and column nesting.
 */
using System;
using UnityEngine;
using System.Linq;
		[Serializable()]
		public class ppSE_UiControlsBottom : MonoBehaviour 
		{
		    public GameObject RunGameObject;
		    public GameObject StillGameObject;
		    public GameObject SpecialOneGameObject;
		    public GameObject SpecialTwoGameObject;
		    
		    public virtual void Start () 
			{
				var theUiHandler = GlobalVariables.UiHandlerScript;

				var retPixels = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
				
				var screenSize = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution / retPixels;
				
				// E.g. a 2560x1440 pixel screen at 2 pixels per point is 1280x720 points; the
				// shorter side, 720, is then cut to 480.
				var theMinDimension = Mathf.Min(screenSize.x,screenSize.y);
	
				theMinDimension = Mathf.Min(480,theMinDimension);

				theUiHandler.Init(this.gameObject);
				theUiHandler.SetMaxPointWidth(theMinDimension);
				
				// Init with this object and the width cap come first, then the tree is declared,
				// and Draw runs last.
				theUiHandler.New("InvisibleContainerBottom");
					theUiHandler.New("TopBottomRow");

						theUiHandler.New("TopBottomColumn");
							theUiHandler.Image("BottomImageButtonOne","BottomImageButtonImageOne");
						theUiHandler.End();
						theUiHandler.New("TopBottomColumn");
							theUiHandler.Image("BottomImageButtonTwo","BottomImageButtonImageTwo");
						theUiHandler.End();
						theUiHandler.New("TopBottomColumn");
							theUiHandler.Image("BottomImageButtonThree","BottomImageButtonImageThree");
						theUiHandler.End();
						theUiHandler.New("TopBottomColumn");
							theUiHandler.Image("BottomImageButtonFour","BottomImageButtonImageFour");
						theUiHandler.End();

					theUiHandler.End();
				theUiHandler.End();

				theUiHandler.Draw();
			}
		}
