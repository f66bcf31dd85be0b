/*
 * At Start, shows a parental gate popup with one of two random multiplication questions and five
 * answer buttons. One button is tied to RightAnswerGameObject and the other four to
 * WrongAnswerGameObject. The answers are built in a fixed order, shuffled, and laid out as a row
 * of three and a row of two. The popup is described to the shared UiHandler after Init as nested
 * New/End blocks, each New matched by an End, and Draw renders it.
 */
using UnityEngine;

[System.Serializable]
public class ppP_ParentalGate : MonoBehaviour
{
		public GameObject RightAnswerGameObject;
		public GameObject WrongAnswerGameObject;


		/// <summary>
		/// Fisher–Yates shuffle done in place: walking back from the end, each position swaps with
		/// a random position at or before it, so every order is equally likely. The same array is
		/// returned. The int overload of Random.Range excludes its maximum, hence i + 1.
		/// </summary>
		public object[] RandomizeBuiltinArray (object[] TheBuiltInArray)
		{
				for (int i = TheBuiltInArray.Length - 1; i > 0; i--) {
						int j = Random.Range (0, i + 1);
						object tmp = TheBuiltInArray [i];
						TheBuiltInArray [i] = TheBuiltInArray [j];
						TheBuiltInArray [j] = tmp;
				}
				return TheBuiltInArray;
		}
	

		public void Start ()
		{
				UiHandler TheUiHandler = GlobalVariables.UiHandlerScript;
				float retinaFactor = GlobalVariables.ThePlatformResolutionData.RetinaPixelsPerPoint;
				// Screen size in points; the popup is at most 320 points wide, or the shorter side
				// if that is smaller. Example: 1536×2048 px at 2 pixels per point gives 768×1024
				// points, so the width is 320.
				Vector2 screenpixelResolution = GlobalVariables.ThePlatformResolutionData.ScreenPixelResolution / retinaFactor;
				float contentWidth = Mathf.Min (screenpixelResolution.x, screenpixelResolution.y);
				contentWidth = Mathf.Min (320, contentWidth);
		
				TheUiHandler.Init (gameObject);
				TheUiHandler.SetMaxPointWidth (contentWidth);
				TheUiHandler.New ("Popup");
		
				TheUiHandler.New ("Row");
				TheUiHandler.New ("Column");

				TheUiHandler.Text ("Header", "Parental Gate");
				TheUiHandler.Text ("Paragraph", "Ask a parent:");
		
				CLASS_ParentalGateAnswer[] TheArray = null;
				// The int Random.Range excludes 2, so Dice is 0 or 1 and one of the two branches
				// always runs.
				var Dice = Random.Range (0, 2);
				if (Dice==0) {
						TheUiHandler.Text ("Paragraph", "5 x 5?");
						TheArray = new CLASS_ParentalGateAnswer[5];
						TheArray [0] = new CLASS_ParentalGateAnswer ();
						TheArray [0].TheString = "25";
						TheArray [0].TheGameObject = RightAnswerGameObject;
			
						TheArray [1] = new CLASS_ParentalGateAnswer ();
						TheArray [1].TheString = "13";
						TheArray [1].TheGameObject = WrongAnswerGameObject;
			
						TheArray [2] = new CLASS_ParentalGateAnswer ();
						TheArray [2].TheString = "8";
						TheArray [2].TheGameObject = WrongAnswerGameObject;
			
						TheArray [3] = new CLASS_ParentalGateAnswer ();
						TheArray [3].TheString = "66";
						TheArray [3].TheGameObject = WrongAnswerGameObject;

						TheArray [4] = new CLASS_ParentalGateAnswer ();
						TheArray [4].TheString = "0";
						TheArray [4].TheGameObject = WrongAnswerGameObject;
			
						// The cast back succeeds because the runtime array is still a
						// CLASS_ParentalGateAnswer[]; array covariance let it pass as object[],
						// and it was shuffled in place.
						TheArray = (CLASS_ParentalGateAnswer[])RandomizeBuiltinArray (TheArray);
						TheUiHandler.New ("InlineContainer");
						TheUiHandler.Button ("GreyButton", TheArray [0].TheString, TheArray [0].TheGameObject);
						TheUiHandler.Button ("GreyButton", TheArray [1].TheString, TheArray [1].TheGameObject);
						TheUiHandler.Button ("GreyButton", TheArray [2].TheString, TheArray [2].TheGameObject);
						TheUiHandler.End ();

						// The last two answers go in a second inline row.
						TheUiHandler.New ("InlineContainer");
						TheUiHandler.Button ("GreyButton", TheArray [3].TheString, TheArray [3].TheGameObject);
						TheUiHandler.Button ("GreyButton", TheArray [4].TheString, TheArray [4].TheGameObject);
						TheUiHandler.End ();
				} else if (Dice==1) {
						TheUiHandler.Text ("Paragraph", "2 x 5?");
						TheArray = new CLASS_ParentalGateAnswer[5];
						TheArray [0] = new CLASS_ParentalGateAnswer ();
						TheArray [0].TheString = "10";
						TheArray [0].TheGameObject = RightAnswerGameObject;
			
						TheArray [1] = new CLASS_ParentalGateAnswer ();
						TheArray [1].TheString = "52";
						TheArray [1].TheGameObject = WrongAnswerGameObject;
			
						TheArray [2] = new CLASS_ParentalGateAnswer ();
						TheArray [2].TheString = "19";
						TheArray [2].TheGameObject = WrongAnswerGameObject;
			
						TheArray [3] = new CLASS_ParentalGateAnswer ();
						TheArray [3].TheString = "18";
						TheArray [3].TheGameObject = WrongAnswerGameObject;
			
						TheArray [4] = new CLASS_ParentalGateAnswer ();
						TheArray [4].TheString = "64";
						TheArray [4].TheGameObject = WrongAnswerGameObject;
			
						TheArray = (CLASS_ParentalGateAnswer[])RandomizeBuiltinArray (TheArray);

						TheUiHandler.New ("InlineContainer");
						TheUiHandler.Button ("GreyButton", TheArray [0].TheString, TheArray [0].TheGameObject);
						TheUiHandler.Button ("GreyButton", TheArray [1].TheString, TheArray [1].TheGameObject);
						TheUiHandler.Button ("GreyButton", TheArray [2].TheString, TheArray [2].TheGameObject);
						TheUiHandler.End ();
						TheUiHandler.New ("InlineContainer");
						TheUiHandler.Button ("GreyButton", TheArray [3].TheString, TheArray [3].TheGameObject);
						TheUiHandler.Button ("GreyButton", TheArray [4].TheString, TheArray [4].TheGameObject);
						TheUiHandler.End ();
				}

				// Closes Column, Row and Popup, in that order, before Draw.
				TheUiHandler.End ();
				TheUiHandler.End ();
				TheUiHandler.End ();
				TheUiHandler.Draw ();
		
		}

}
