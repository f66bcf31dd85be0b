using UnityEngine;
using static SceneKit;

// The UI layout engine with its presets: the top, bottom and animal bars, the popups that the bar
// buttons open (parental gate, alert, unlock popups, success alert), a URL button, the presets the
// scene merges into the UiHandler, the animations and a full-screen background.
public static class UiScene
{
	public static void Build()
	{
		MainCamera();
		UiPresets.Handler();
		GameObject.Find("Globals").GetComponent<StateHandler>().UiState = "Game";
		var merge = Add<UiHandelerOverwriteOrAdd>(Object("UiOverwriteOrAdd"));
		var runtime = Add<UiHandelerRuntimePrefab>(Object("UiRuntimePrefab"), r => r.RuntimePrefabs = true);
		var background = Object("Background");
		background.AddComponent<RectTransform>();
		Add<UiFullscreenImage>(background);
		var top = UiPresets.Screen("TopControls");
		Add<UiAnimationPresets>(top, a => a.UiAnimations = new[] { "Wobble" });
		Add<ppSE_UiControlsTop>(top);
		Add<ppSE_UiControlsBottom>(UiPresets.Screen("BottomControls"));
		Add<OverwriteTopButtonPrefabs>(Object("Animals"), o => { o.Index = 1; o.TheTopButtons = new[] { Animal("Cat"), Animal("Dog") }; });
		Add<UiInteractiveAnimalsControlsTop>(UiPresets.Screen("AnimalControls"));

		// The views, and what their buttons hand on: a close trigger for the view's own root.
		var close = Player.Prefab("CloseTrigger");
		Add<opC_H_BroadCastTriggerId>(close, b => { b.TriggerId = "Close"; b.DoAddFromUiHandler = true; });
		var delay = UiPresets.Delay(5);
		var ios = Popup("UnlockAllIos", "UnlockAll", delay, "SlideIn", "Close");
		Add<ppP_UnlockAllPopupIos>(ios, p =>
		{
			p.AcceptGameObject = Player.Prefab("UnlockRequest");
			p.RestoreGameObject = Player.Prefab("RestoreRequest");
			p.CloseGameObject = close;
		});
		var android = Popup("UnlockAllAndroid", "UnlockAll", delay, "SlideIn", "Close");
		Add<ppP_UnlockAllPopupAndroid>(android, p => { p.AcceptGameObject = Player.Prefab("UnlockRequest"); p.CloseGameObject = close; });
		var gate = Popup("ParentalGate", "ParentalGate", delay, "FadeIn", "Close");
		Add<ppP_ParentalGate>(gate, g => { g.RightAnswerGameObject = ios; g.WrongAnswerGameObject = close; });
		Add<AddGameObjectToInstantiateToChildUiButtonInstantiateOnClick>(gate, a =>
		{
			a.DoAppend = true;
			a.TheGameObjectsToInstantiate = new[] { Player.Prefab("ClickSound") };
		});
		var alert = Popup("Alert", "Alert", delay, "FadeIn", "Close");
		Add<ppSE_UiAlert>(alert);
		Add<UiSceneAlert>(alert, a => { a.Message = "The animals are asleep."; a.ButtonGameObject = close; });
		var success = Popup("UnlockAllSuccess", "UnlockAllSuccess", delay, "PopIn", "Close");
		Add<ppP_UnlockAllSuccessAlert>(success, s => s.ButtonGameObject = close);

		// Clickable bar buttons, a percentual paragraph and two more animations, merged by name.
		var url = UiPresets.ImageButton("BottomImageButtonTwo");
		Add<UiButtonGoToUrlOnClick>(url.ThePrefab, u => { u.TheUrl = "https://example.com/more"; u.ActiveOnUiStates = new[] { "Game" }; });
		var paragraph = UiPresets.Label("Paragraph", 16);
		paragraph.ThePrefab.GetComponent<UiSpacings>().Percentual = true;
		paragraph.ThePrefab.GetComponent<UiSpacings>().TheMargins = new TLBR { Top = 0.025f, Left = 0.025f, Bottom = 0.025f, Right = 0.025f };
		var wobble = UiPresets.Animation("Wobble");
		Add<UiAnimateRotation>(wobble, a =>
		{
			a.TriggerIds = new[] { "Wobble" };
			a.RotationB = new Vector3(0, 0, 10);
			a.AnimationFrames = 10;
			a.DestroyComponentOnFinish = false;
		});
		var popIn = UiPresets.Animation("PopIn");
		Add<UiAnimateScale>(popIn, a => { a.StartAnimationOnStart = a.HideUntilAnimation = true; a.AnimationFrames = 10; a.TheTweenName = TweenName.EaseOutBack; });
		merge.UiElements = new[]
		{
			Opens("TopImageButtonOne", gate, top, "Game"), Opens("TopImageButtonTwo", alert, top, "Game"),
			Opens("TopImageButtonThree", android, top, "Game"), Opens("TopImageButtonFour", ios, top, "Game"),
			Opens("BottomImageButtonOne", success, null), url, paragraph,
		};
		merge.UiAnimations = new[] { UiPresets.AsPreset(wobble), UiPresets.AsPreset(popIn) };

		// A bigger header and the first top image, unsorted, as hidden copies made at run time.
		var header = UiPresets.Label("Header", 28);
		Add<GameObjectVariable>(header.ThePrefab);
		var image = UiPresets.RetinaSet("TopImageButtonImageOne");
		System.Array.Reverse(image.RetinaImageCollection);
		foreach (var variant in image.RetinaImageCollection) Add<GameObjectVariable>(variant.ThePrefab);
		runtime.UiElements = new[] { header };
		runtime.UiRetinaImages = new[] { image };
	}

	// A view with a CanvasGroup to fade and the animations UiAnimationPresets adds.
	static GameObject Popup(string name, string uiState, GameObject delay, params string[] animations)
	{
		var go = UiPresets.View(name, uiState, delay);
		go.AddComponent<CanvasGroup>();
		Add<UiAnimationPresets>(go, a => a.UiAnimations = animations);
		return go;
	}

	// A bar's image button that opens a view in the given states (none: always) and wobbles its bar.
	static Preset Opens(string name, GameObject view, GameObject bar, params string[] uiStates)
	{
		var preset = UiPresets.ImageButton(name);
		Add<UiButtonInstantiateOnClick>(preset.ThePrefab, b => { b.TheGameObjectsToInstantiate = new[] { view }; b.ActiveOnUiStates = uiStates; });
		if (bar != null)
			Add<opC_H_BroadCastTriggerId>(preset.ThePrefab, t => { t.TriggerId = "Wobble"; t.BroadcastToGameObjects = new[] { bar }; t.InitOnStart = false; });
		return preset;
	}

	static TopButtons Animal(string name) => new TopButtons
	{
		StartAnimal = Player.Prefab(name),
		ButtonOne = UiPresets.RetinaSet(name + "One").RetinaImageCollection,
		ButtonTwo = UiPresets.RetinaSet(name + "Two").RetinaImageCollection,
		ButtonThree = UiPresets.RetinaSet(name + "Three").RetinaImageCollection,
		ButtonFour = UiPresets.RetinaSet(name + "Four").RetinaImageCollection,
	};
}

// Stands in for the game code that opens an alert: AddPopup on Start with what it holds.
public class UiSceneAlert : MonoBehaviour
{
	public string Header;
	public string Message;
	public string ButtonText;
	public GameObject ButtonGameObject;

	public void Start() => GetComponent<ppSE_UiAlert>().AddPopup(Header, Message, ButtonText, ButtonGameObject);
}
