using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The ui scene: after its first frame the top bar holds instances 0-13, the bottom bar 14-27, the
// animal bar 28-41; the first view opened starts at 42. The screen is 1080 x 1920 at 2 px a point.
public class UiTests
{
	const string Gate = "ppSE_UiTopImageButtonOne(Clone)3", Alert = "ppSE_UiTopImageButtonTwo(Clone)6";
	const string Android = "ppSE_UiTopImageButtonThree(Clone)9", Ios = "ppSE_UiTopImageButtonFour(Clone)12";
	const string Success = "ppSE_UiBottomImageButtonOne(Clone)17", Url = "ppSE_UiBottomImageButtonTwo(Clone)20";

	static string Label(Component c) => c.GetComponentsInChildren<Text>().FirstOrDefault()?.text;

	// The active button showing this label.
	static string Click(string label) => "click " + Player.RootObjects().SelectMany(r => r.GetComponentsInChildren<Button>())
		.First(b => b.gameObject.activeInHierarchy && Label(b) == label).name;

	static string[] Texts(string view) => Scene.Find(view).GetComponentsInChildren<Text>().Select(t => t.text).ToArray();

	static RectTransform Rect(string name) => (RectTransform)Scene.Find(name).transform;

	static void AssertRect(string name, float x, float y, float width, float height)
	{
		var rect = Rect(name);
		Assert.Equal(new Vector2(x, y), rect.anchoredPosition);
		Assert.Equal(new Vector2(width, height), rect.sizeDelta);
	}

	[Fact]
	public void Layout_DrawsTheAlertAsBlocksColumnsAndACentredInlineRowWithinItsMaxWidth()
	{
		Scene.Load("ui");
		Scene.Run("frames 1", "click " + Alert, "frames 1");
		// 320 points: 640 px, 220 px in from each side. Popup margin and padding 10: 620 px wide
		// from y 10 to 128. Column padding 5. The percentual paragraph margin is 0.025 x 320 points
		// = 8 px: 574 px wide, one line of 16 px (23 characters x 8 px) from y 33.
		AssertRect("ppSE_UiPopup(Clone)42", 0, 891, -460, -1802);
		AssertRect("ppSE_UiColumn(Clone)44", 0, 0, 0, 0);
		AssertRect("ppSE_UiParagraph(Clone)45", 0, 28, -26, -82);
		// Inline row from y 62 (container margin 5): "Ok" is 16 px + padding 20, centred, 5 px margin.
		AssertRect("ppSE_UiInlineContainer(Clone)46", 0, -16, -20, -52);
		AssertRect("ppSE_UiButton(Clone)47", 290, -23, 36, 36);
		Assert.Equal(new Vector3(0, 960 - 85, 0), Rect("ppSE_UiButton(Clone)47").position);
		// The empty header is left out and the empty button text becomes "Ok".
		Assert.Equal(new[] { "The animals are asleep.", "Ok" }, Texts("Alert(Clone)"));
	}

	// A view of the handler's own presets, drawn on 1080 x 1920 after the bars (from instance 42).
	static GameObject Draw(Action<UiHandler> declare)
	{
		Scene.Load("ui");
		Scene.Run("frames 1");
		var view = UiPresets.Screen("TestView");
		var ui = GlobalVariables.UiHandlerScript;
		ui.Init(view);
		declare(ui);
		ui.Draw();
		return view;
	}

	[Fact]
	public void Layout_AnEmptyBoxKeepsItsSiblingsAndItsParent()
	{
		var view = Draw(ui => { ui.New("Popup"); ui.New("Column"); ui.End(); ui.Text("Bold", "After"); ui.End(); });
		var popup = view.transform.GetChild(0);
		Assert.Equal(1, view.transform.childCount);
		Assert.Equal(new[] { "ppSE_UiColumn(Clone)43", "ppSE_UiBold(Clone)44" }, popup.Cast<Transform>().Select(t => t.name));
	}

	[Fact]
	public void Layout_SiblingBoxesInBlocksEachTakeTheirMaxWidthOfTheFullRowCentred()
	{
		Draw(ui =>
		{
			ui.New("Column");
			ui.SetMaxPointWidth(100);
			ui.New("Column"); ui.Text("Bold", "A"); ui.End();
			ui.SetMaxPointWidth(100);
			ui.New("Column"); ui.Text("Bold", "B"); ui.End();
			ui.End();
		});
		// 100 points: 200 px of the 1070 px row inside the outer column's padding of 5.
		foreach (var box in new[] { "ppSE_UiColumn(Clone)43", "ppSE_UiColumn(Clone)45" })
		{
			Assert.Equal(200, Rect(box).rect.width);
			Assert.Equal(0, Rect(box).position.x);
		}
	}

	[Fact]
	public void Layout_ImagesInColumnsSitInTheirOwnColumns()
	{
		Draw(ui => { ui.New("Row"); ui.Image("ImageButtonOne", "LoadOneImageButton"); ui.Image("ImageButtonTwo", "LoadTwoImageButton"); ui.End(); });
		// Two 540 px columns; each image is 532 px wide within its margin of 4, centred in its column.
		Assert.Equal(new Vector3(-270, 960 - 270, 0), Rect("ppSE_UiImageButtonOne(Clone)43").position);
		Assert.Equal(new Vector3(270, 960 - 270, 0), Rect("ppSE_UiImageButtonTwo(Clone)45").position);
		Assert.Equal(new Vector2(532, 532), Rect("ppSE_UiImageButtonTwo(Clone)45").sizeDelta);
	}

	[Fact]
	public void ParentalGate_AsksOneQuestionWithFiveShuffledAnswersThatInstantiateRightOrWrong()
	{
		Scene.Load("ui");
		Scene.Run("frames 1", "click " + Gate, "frames 1");
		Assert.Equal(new[] { "Parental Gate", "Ask a parent:", "5 x 5?" }, Texts("ParentalGate(Clone)").Take(3));
		var rows = Scene.Find("ParentalGate(Clone)").GetComponentsInChildren<UiChildren>()
			.Where(c => c.DisplayChildren == UiDisplayChildren.Inline)
			.Select(c => c.GetComponentsInChildren<Button>().Select(Label).ToArray()).ToArray();
		Assert.Equal(new[] { 3, 2 }, rows.Select(r => r.Length));
		Assert.Equal(new[] { "0", "13", "25", "66", "8" }, rows.SelectMany(r => r).OrderBy(s => s));
		Assert.NotEqual(new[] { "25", "13", "8", "66", "0" }, rows.SelectMany(r => r));
		Scene.Run(Click("25"), Click("13"), "frames 5");
		Assert.NotNull(Scene.Find("UnlockAllIos(Clone)"));
		Assert.NotNull(Scene.Find("CloseTrigger(Clone)"));
	}

	[Fact]
	public void Popups_DrawTheirViewsAndTheirButtonsInstantiateWhatTheyWereHanded()
	{
		Scene.Load("ui");
		Scene.Run("frames 1", "click " + Android, "frames 1");
		Assert.Equal(new[] { "Unlock All Puzzles.", "Yes, I want to unlock now!", "I'll unlock later." }, Texts("UnlockAllAndroid(Clone)"));
		Scene.Run(Click("Yes, I want to unlock now!"));
		Assert.NotNull(Scene.Find("UnlockRequest(Clone)"));
		Scene.Run(Click("I'll unlock later."), "frames 8", "click " + Ios, "frames 1");
		Assert.Null(Scene.Find("UnlockAllAndroid(Clone)"));
		Assert.Equal(new[] { "Unlock All Puzzles.", "Yes, I want to unlock now!", "Restore My Upgrade.", "I'll unlock later." }, Texts("UnlockAllIos(Clone)"));
		Scene.Run(Click("Restore My Upgrade."), "click " + Success);
		Assert.NotNull(Scene.Find("RestoreRequest(Clone)"));
		Assert.Equal(new[] { "Purchase Successful!", "You unlocked all content forever!", "Great!" }, Texts("UnlockAllSuccess(Clone)"));
	}

	[Fact]
	public void ControlBars_DrawFourImageButtonsInColumnsAndTheAnimalBarShowsItsIndexImages()
	{
		Scene.Load("ui");
		Scene.Run("frames 1");
		string[] numbers = { "One", "Two", "Three", "Four" };
		foreach (var (button, image, first) in new[] { ("Top", "TopImageButtonImage", 3), ("Bottom", "BottomImageButtonImage", 17), ("", "Dog", 31) })
			for (int i = 0; i < 4; i++)
			{
				// 480 points: 960 px in four 240 px columns padded 4 px, from 60 px in; image margin 4.
				var rect = Rect("ppSE_Ui" + button + "ImageButton" + numbers[i] + "(Clone)" + (first + 3 * i));
				Assert.Equal(new Vector3(-360 + 240 * i, 960 - 120, 0), rect.position);
				Assert.Equal(new Vector2(224, 224), rect.sizeDelta);
				Assert.StartsWith(image + numbers[i] + "@1x(", rect.GetChild(0).name);
			}
		Assert.NotNull(Scene.Find("Dog(Clone)"));
	}

	[Fact]
	public void ButtonInstantiateOnClick_WaitsForTheViewsDelayHandsOnTargetsFiresItsHelperInItsStates()
	{
		Scene.Load("ui");
		Scene.Run("frames 1", "click " + Gate);
		// The bar button's own helper broadcast "Wobble" to its bar: turned 10 degrees at first.
		Assert.Equal(10, Scene.Find("TopControls").transform.localEulerAngles.z, 3);
		Scene.Run(Click("13"));
		Assert.NotNull(Scene.Find("UiInstantiateDelay(Clone)"));
		Assert.Null(Scene.Find("CloseTrigger(Clone)"));
		Scene.Run("frames 5");
		// The gate prepends its click sound to every answer button.
		Assert.Equal(new[] { "ClickSound(Clone)", "CloseTrigger(Clone)" }, Player.RootObjects().Select(r => r.name).TakeLast(2));
		var trigger = Scene.Find("CloseTrigger(Clone)").GetComponent<opC_H_BroadCastTriggerId>();
		Assert.Equal(new[] { Scene.Find("ParentalGate(Clone)") }, trigger.BroadcastToGameObjects);
		// The top buttons answer in "Game" only; the bottom one lists no state and always answers.
		Scene.Run("click " + Alert, "click " + Success);
		Assert.Null(Scene.Find("Alert(Clone)"));
		Assert.NotNull(Scene.Find("UnlockAllSuccess(Clone)"));
	}

	[Fact]
	public void ViewHandeler_AViewTakesTheUiStateAndGivesItBackWhenClosed()
	{
		Scene.Load("ui");
		Scene.Run("frames 1", "click " + Gate, "frames 1");
		Scene.Run(Click("25"), "frames 5");
		Assert.Equal("UnlockAll", GlobalVariables.StateHandlerScript.UiState);
		Scene.Run(Click("13"));
		Assert.Null(Scene.Find("UiInstantiateDelay(Clone)"));
		Scene.Run(Click("I'll unlock later."), "frames 8");
		Assert.Null(Scene.Find("UnlockAllIos(Clone)"));
		Assert.Equal("ParentalGate", GlobalVariables.StateHandlerScript.UiState);
		Scene.Run(Click("13"));
		Assert.NotNull(Scene.Find("UiInstantiateDelay(Clone)"));
	}

	[Fact]
	public void GoToUrl_OpensItsUrlOnlyInTheStatesItLists()
	{
		Scene.Load("ui");
		var output = new StringWriter();
		Console.SetOut(output);
		Scene.Run("frames 1", "click " + Url, "click " + Alert, "click " + Url);
		Assert.Equal(new[] { "OpenURL https://example.com/more" }, output.ToString().Split('\n').Where(l => l.StartsWith("OpenURL")));
	}

	[Fact]
	public void Animations_MoveTurnScaleAndFadeWithTheirTweensAndCloseRemovesTheView()
	{
		Scene.Load("ui");
		Scene.Run("frames 1", "click " + Android, "frames 4");
		// SlideIn from a screen (960 points) below, EaseOutQuad at 4 of 10: 0.64 of the way.
		Assert.Equal(-960 * 0.36f * 2, Rect("UnlockAllAndroid(Clone)").anchoredPosition.y, 2);
		// Wobble, linear from 10 degrees back to 0, at 4 of 10.
		Assert.Equal(6, Scene.Find("TopControls").transform.localEulerAngles.z, 3);
		// Close shrinks linearly over 8 frames, then removes the view.
		Scene.Run(Click("I'll unlock later."), "frames 3");
		Assert.Equal(0.625f, Rect("UnlockAllAndroid(Clone)").localScale.x, 3);
		Scene.Run("frames 5");
		Assert.Null(Scene.Find("UnlockAllAndroid(Clone)"));
		// FadeIn, linear over 10 frames.
		Scene.Run("click " + Alert, "frames 4");
		Assert.Equal(0.4f, Scene.Find("Alert(Clone)").GetComponent<CanvasGroup>().alpha, 3);

		// Started again, the rotation takes B from the inspector, and the scale A from its scale at
		// Start, before it was hidden.
		var turn = Scene.Made<UiAnimateRotation>(a =>
		{
			a.gameObject.AddComponent<RectTransform>(); a.TriggerIds = new[] { "Go" };
			a.AddAToBOnStart = true; a.RotationA = a.RotationB = new Vector3(0, 0, 20);
		});
		var grow = Scene.Made<UiAnimateScale>(a =>
		{
			a.gameObject.AddComponent<RectTransform>().localScale = new Vector3(3, 3, 1);
			a.TriggerIds = new[] { "Go" }; a.SetAToScaleOnStart = a.HideUntilAnimation = true;
		});
		Scene.Run("frames 1");
		turn.TriggerIdFromSendMessage("Go");
		grow.TriggerIdFromSendMessage("Go");
		Scene.Run("frames 1");
		Assert.Equal(40, turn.transform.localEulerAngles.z, 3);
		Scene.Run("frames 16");
		Assert.Equal(3, grow.transform.localScale.x, 3);
	}

	[Fact]
	public void Merge_ReplacesPresetsByNameAppendsNewOnesAndKeepsRuntimeCopiesHiddenAndSorted()
	{
		Scene.Load("ui");
		var ui = GlobalVariables.UiHandlerScript;
		Assert.Equal(29, ui.UiElements.Length);
		Assert.Equal("TopImageButtonOne", ui.UiElements[17].TheName);
		Assert.NotNull(ui.UiElements[17].ThePrefab.GetComponent<UiButtonInstantiateOnClick>());
		Assert.Equal(new[] { "SlideIn", "FadeIn", "Close", "Wobble", "PopIn" }, ui.UiAnimations.Select(p => p.TheName));
		var header = ui.UiElements.Single(p => p.TheName == "Header").ThePrefab;
		Assert.Equal("RuntimePrefabsRoot", header.transform.parent.name);
		Assert.False(header.activeInHierarchy);
		Assert.Equal("ppSE_UiHeader", header.GetComponent<GameObjectVariable>().TheGameObject.name);
		var images = ui.UiRetinaImages.Single(r => r.TheName == "TopImageButtonImageOne").RetinaImageCollection;
		Assert.Equal(new[] { "TopImageButtonImageOne@1x(Clone)0", "TopImageButtonImageOne@2x(Clone)1" }, images.Select(i => i.ThePrefab.name));
		Assert.Equal(new[] { "TopImageButtonImageOne@1x", "TopImageButtonImageOne@2x" },
			images.Select(i => i.ThePrefab.GetComponent<GameObjectVariable>().TheGameObject.name));
		Assert.Same(header.transform.parent, images[0].ThePrefab.transform.parent);
	}

	[Fact]
	public void FullscreenImage_IsASquareOfTheLongerScreenSide()
	{
		Scene.Load("ui", 800, 600);
		AssertRect("Background", 0, 0, 800, 800);
	}
}
