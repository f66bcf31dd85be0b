/*
 * On Start, builds and draws a top bar of four image buttons through the shared UI handler in
 * GlobalVariables. It uses the same 480 point cap and nesting as the bottom bar, with top image
 * names.
 */
using System;
using UnityEngine;
using System.Linq;
		[Serializable()]
		public class ppSE_UiControlsTop : MonoBehaviour 
		{
			public virtual void Start () 
			{
				var theUiHandler = GlobalVariables.UiHandlerScript;

				var retPixels = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
				
				var screenSize = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution / retPixels;
				
				// The smaller side in points: e.g. 750x1334 pixels at 2 gives 375x667, so 375 is
				// kept because it is under 480.
				var theMinDimension = Mathf.Min(screenSize.x,screenSize.y);

				theMinDimension = Mathf.Min(480,theMinDimension);

				theUiHandler.Init(this.gameObject);
				theUiHandler.SetMaxPointWidth(theMinDimension);
				
				theUiHandler.New("InvisibleContainerTop");
					theUiHandler.New("TopBottomRow");
							theUiHandler.New("TopBottomColumn");
								theUiHandler.Image("TopImageButtonOne","TopImageButtonImageOne");
							theUiHandler.End();
							theUiHandler.New("TopBottomColumn");
								theUiHandler.Image("TopImageButtonTwo","TopImageButtonImageTwo");
							theUiHandler.End();
							theUiHandler.New("TopBottomColumn");
								theUiHandler.Image("TopImageButtonThree","TopImageButtonImageThree");
							theUiHandler.End();
							theUiHandler.New("TopBottomColumn");
								theUiHandler.Image("TopImageButtonFour","TopImageButtonImageFour");
							theUiHandler.End();
					theUiHandler.End();
				theUiHandler.End();

				theUiHandler.Draw();
			}
		}
