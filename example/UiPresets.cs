using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static SceneKit;

// The UiHandler and the presets that the views name, each a small prefab with what the layout reads.
public static class UiPresets
{
	public static readonly string[] ImageButtons =
	{
		"TopImageButtonOne", "TopImageButtonTwo", "TopImageButtonThree", "TopImageButtonFour",
		"BottomImageButtonOne", "BottomImageButtonTwo", "BottomImageButtonThree", "BottomImageButtonFour",
		"ImageButtonOne", "ImageButtonTwo", "ImageButtonThree", "ImageButtonFour",
	};
	public static readonly string[] Images =
	{
		"TopImageButtonImageOne", "TopImageButtonImageTwo", "TopImageButtonImageThree", "TopImageButtonImageFour",
		"BottomImageButtonImageOne", "BottomImageButtonImageTwo", "BottomImageButtonImageThree", "BottomImageButtonImageFour",
		"LoadOneImageButton", "LoadTwoImageButton", "LoadThreeImageButton", "LoadFourImageButton",
	};

	// The globals every UI scene holds, and the UiHandler with its presets, which a scene may change
	// before they wake.
	public static UiHandler Handler()
	{
		var globals = Object("Globals");
		Add<PlatformResolutionData>(globals);
		Add<StateHandler>(globals);
		var presets = new List<Preset>
		{
			Box("Popup", UiDisplayChildren.Blocks, 10, 10),
			FillHorizontal(Box("Page", UiDisplayChildren.Blocks, 0, 10)),
			FillHorizontal(Box("BottomPage", UiDisplayChildren.Blocks, 0, 10)),
			Box("Row", UiDisplayChildren.Columns, 0, 0),
			Box("Column", UiDisplayChildren.Blocks, 0, 5),
			Box("InlineContainer", UiDisplayChildren.Inline, 5, 0),
			Box("InvisibleContainerTop", UiDisplayChildren.Blocks, 0, 0, "ppSE_UiInvisibleContainerTop"),
			Box("InvisibleContainerBottom", UiDisplayChildren.Blocks, 0, 0, "ppSE_UiInvisibleContainerBottom"),
			Box("TopBottomRow", UiDisplayChildren.Columns, 0, 0),
			Box("TopBottomColumn", UiDisplayChildren.Blocks, 0, 4),
			Label("Header", 24),
			Label("Paragraph", 16),
			Label("Bold", 18),
			Button("Button", true),
			Button("ButtonNoDelay", false),
			Button("GreyButton", true),
			Button("GreyButtonNoDelay", false),
		};
		foreach (var name in ImageButtons) presets.Add(ImageButton(name));
		var images = new List<RetinaImages>();
		foreach (var name in Images) images.Add(RetinaSet(name));
		return Add<UiHandler>(Object("UiHandler"), ui =>
		{
			ui.DoLog = false;
			ui.UiElements = presets.ToArray();
			ui.UiRetinaImages = images.ToArray();
			ui.UiAnimations = Animations();
		});
	}

	// What UiAnimationPresets adds under an element: SlideIn and FadeIn (it needs a CanvasGroup on
	// the element) play on start; Close shrinks the element on the trigger "Close", then removes it.
	static Preset[] Animations()
	{
		var slideIn = Animation("SlideIn");
		Add<UiAnimatePosition>(slideIn, a =>
		{
			a.StartAnimationOnStart = a.SetAToPositionOnStart = a.AddAToBOnStart = a.DrawOnStart = true;
			a.AddScreenSizeToB = new Vector2(0, -1);
			a.AnimationFrames = 10;
			a.TheTweenName = TweenName.EaseOutQuad;
		});
		var fadeIn = Animation("FadeIn");
		Add<UiAnimateCanvasGroupAlpha>(fadeIn, a => { a.StartAnimationOnStart = a.HideUntilAnimation = true; a.AnimationFrames = 10; });
		var close = Animation("Close");
		Add<UiAnimateScale>(close, a => { a.TriggerIds = new[] { "Close" }; a.AnimateFromBToA = false; a.AnimationFrames = 8; });
		Add<opC_H_InstantiateDestroy>(close, d => { d.TriggerIds = new[] { "Close" }; d.DelayFrames = 8; });
		return new[] { AsPreset(slideIn), AsPreset(fadeIn), AsPreset(close) };
	}

	// An animation prefab: a stretched rect, which the UiAnimate scripts anchor at its centre on Start.
	public static GameObject Animation(string name)
	{
		var go = Player.Prefab(name);
		Stretch(go);
		return go;
	}

	public static Preset AsPreset(GameObject prefab) => new Preset { TheName = prefab.name, ThePrefab = prefab };

	// A view's RootInstantiateDelayPrefab: its delay buttons' objects come after so many fixed steps.
	public static GameObject Delay(int frames)
	{
		var go = Player.Prefab("UiInstantiateDelay");
		Add<UiInstantiateDelay>(go, d => d.DelayFrames = frames);
		return go;
	}

	static RectTransform Rect(GameObject go, Vector2 anchorMin, Vector2 anchorMax, Vector2 size)
	{
		var rt = go.AddComponent<RectTransform>();
		rt.anchorMin = anchorMin;
		rt.anchorMax = anchorMax;
		rt.sizeDelta = size;
		return rt;
	}

	static RectTransform Stretch(GameObject go) => Rect(go, Vector2.zero, Vector2.one, Vector2.zero);
	static RectTransform TopLeft(GameObject go, Vector2 size) => Rect(go, new Vector2(0, 1), new Vector2(0, 1), size);

	static void Spacings(GameObject go, float margin, float padding)
	{
		Add<UiSpacings>(go, s =>
		{
			s.TheMargins = new TLBR { Top = margin, Left = margin, Bottom = margin, Right = margin };
			s.ThePaddings = new TLBR { Top = padding, Left = padding, Bottom = padding, Right = padding };
		});
	}

	static Preset Box(string name, UiDisplayChildren children, float margin, float padding, string prefabName = null)
	{
		var go = Player.Prefab(prefabName ?? "ppSE_Ui" + name);
		Stretch(go);
		Add<UiChildren>(go, c => c.DisplayChildren = children);
		Spacings(go, margin, padding);
		return new Preset { TheName = name, ThePrefab = go };
	}

	// A page's box spans the whole width; its rows keep the view's capped width.
	static Preset FillHorizontal(Preset box)
	{
		Add<UiDrawBlockFillHorizontal>(box.ThePrefab);
		return box;
	}

	public static Preset Label(string name, int fontSize)
	{
		var go = Player.Prefab("ppSE_Ui" + name);
		Stretch(go);
		Add<Text>(go, t => t.fontSize = fontSize);
		Spacings(go, 4, 0);
		return new Preset { TheName = name, ThePrefab = go };
	}

	// A button with a label; the delay variants use the view's UiInstantiateDelay prefab.
	static Preset Button(string name, bool delay)
	{
		var go = Player.Prefab("ppSE_Ui" + name);
		TopLeft(go, new Vector2(100, 40));
		Add<Button>(go);
		Add<UiButtonInstantiateOnClick>(go, b => b.UseInstantiateDelayPrefab = delay);
		Spacings(go, 5, 10);
		var label = Object("Label", go);
		Stretch(label);
		Add<Text>(label, t => t.fontSize = 16);
		return new Preset { TheName = name, ThePrefab = go };
	}

	public static Preset ImageButton(string name)
	{
		var go = Player.Prefab("ppSE_Ui" + name);
		TopLeft(go, new Vector2(64, 64));
		Add<Button>(go);
		Spacings(go, 4, 4);
		return new Preset { TheName = name, ThePrefab = go };
	}

	// The 1x image is the one the layout picks (the last below RetinaAbove 2).
	public static RetinaImages RetinaSet(string name)
	{
		RetinaImage Image(float above, float size)
		{
			var go = Player.Prefab(name + "@" + above + "x");
			Rect(go, new Vector2(0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(size, size));
			return new RetinaImage { ThePrefab = go, RetinaAbove = above };
		}
		return new RetinaImages { TheName = name, RetinaImageCollection = new[] { Image(1, 64), Image(2, 128) } };
	}

	// A view's root: a full-screen rect with its UiViewHandeler, at the root of the scene.
	public static GameObject View(string name, string uiState, GameObject delayPrefab = null)
	{
		var go = Player.Prefab(name);
		Stretch(go);
		Add<UiViewHandeler>(go, v => { v.TheViewUiState = uiState; v.RootInstantiateDelayPrefab = delayPrefab; });
		return go;
	}

	// A full-screen rect in the scene for a script that draws into it (the control bars).
	public static GameObject Screen(string name)
	{
		var go = Object(name);
		Stretch(go);
		return go;
	}
}
