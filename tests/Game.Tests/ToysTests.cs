using System.Linq;
using UnityEngine;
using Xunit;

public class ToysTests
{
	static Transform T(string name) => Scene.Find(name).transform;

	// The world width that spans the given screen pixels at the object's distance from the camera
	// (60 degrees of field of view over the screen's height).
	static float Width(string name, float pixels)
		=> pixels * 2 * Vector3.Distance(T(name).position, Camera.main.transform.position) * Mathf.Tan(30 * Mathf.Deg2Rad) / Screen.height;

	[Fact]
	public void Animations_TweenFromBToA_OnStartOrTrigger_ThenRemoveThemselves()
	{
		Scene.Load("toys");
		// Step 5 of 10: each script's curve at its middle.
		Scene.Run("frames 6");
		Assert.Equal(-4 + 2 * 0.75f, T("Slide2").position.y, 3);                   // EaseOutQuad
		Assert.Equal(90 * 0.125f, T("Turn").eulerAngles.z, 2);                     // EaseInCubic
		Assert.Equal(90 * 0.765625f, T("Turn2").eulerAngles.z, 2);                 // EaseOutBounce
		Assert.Equal(2 * (1 - Mathf.Cos(Mathf.PI / 4)), T("Grow").localScale.x, 3); // EaseInSine
		Assert.Equal(2 * 1.015625f, T("Grow2").localScale.x, 3);                   // EaseOutElastic
		// Slide starts five frames later.
		Scene.Run("frames 5");
		Assert.Equal(-4 + 2 * 0.25f, T("Slide").position.y, 3);                    // EaseInQuad
		Scene.Run("frames 6");
		Assert.Equal(-2f, T("Slide").position.y, 3);
		Assert.Null(T("Slide").GetComponent<AnimatePosition>());
		Assert.Equal(-2f, T("Slide2").position.y, 3);
		// The top bar's first button sends "Play": the kept _v2 scripts start again from B.
		Scene.Run("click ppSE_UiTopImageButtonOne(Clone)3");
		Assert.Equal(-4f, T("Slide2").position.y, 3);
		Assert.Equal(0f, T("Turn2").eulerAngles.z, 2);

		// Each start takes B from the inspector, and A from the scale at Start, before it was hidden;
		// the _v2 scripts keep B when Init runs on Awake and again on Start.
		var grow = Scene.Made<AnimateLocalscale>(a =>
		{
			a.TriggerIds = new[] { "Go" }; a.SetAToScaleOnStart = a.AddAToBOnStart = a.HideUntilAnimation = true;
			a.ScaleB = Vector2.one; a.transform.localScale = new Vector3(3, 3, 1);
		});
		var slide = Scene.Made<AnimatePosition_v2>(a => { a.InitOnAwake = a.AddAToBOnStart = true; a.PositionA = a.PositionB = new Vector3(0, 1, 0); });
		var turn = Scene.Made<AnimateRotation_v2>(a => { a.InitOnAwake = a.AddAToBOnStart = true; a.RotationA = a.RotationB = new Vector3(0, 0, 30); });
		var grow2 = Scene.Made<AnimateLocalscale_v2>(a => { a.InitOnAwake = true; a.ScaleA = new Vector2(2, 2); a.ScaleB = new Vector2(0.5f, 0.5f); });
		Scene.Run("frames 1");
		Assert.Equal(2f, slide.transform.position.y, 3);
		Assert.Equal(60f, turn.transform.eulerAngles.z, 2);
		Assert.Equal(1f, grow2.transform.localScale.x, 3);
		grow.TriggerIdFromSendMessage("Go");
		Scene.Run("frames 1");
		Assert.Equal(4f, grow.transform.localScale.x, 3);
		Scene.Run("frames 16");
		Assert.Equal(3f, grow.transform.localScale.x, 3);
	}

	[Fact]
	public void AnimatorSetStates_BottomButtonsSetTheAnimalAndScrollTheGround()
	{
		Scene.Load("toys");
		Scene.Run("frames 1", "click ppSE_UiBottomImageButtonThree(Clone)23", "frames 15");
		var animator = Scene.Find("Animal(Clone)").GetComponent<Animator>();
		Assert.Equal(2, animator.GetInteger("State"));
		Assert.Equal(1f, animator.GetFloat("Speed"));
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Run"));
		// The sections moved on, 10 apart, and the far ones wrapped round behind.
		var z = T("SceneryRoot").Cast<Transform>().Select(s => s.position.z).ToArray();
		Assert.True(z[0] > -25);
		Assert.Equal(z[0] - 10, z[4], 3);
		// Four sets the parameters only.
		Scene.Run("click ppSE_UiBottomImageButtonFour(Clone)26");
		Assert.True(animator.GetBool("Jump"));
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Run"));
	}

	[Fact]
	public void FillScreen_SquareAndBeamsSpanTheLongerSideAndTheDiagonal()
	{
		Scene.Load("toys");
		Scene.Run("frames 17");
		Assert.Equal(Width("Backdrop", 1920), T("Backdrop").localScale.x, 2);
		// Beams fills first, then its AnimateLocalscale_v2 grows it to that size and goes.
		Assert.Equal(Width("Beams", 2715), T("Beams").localScale.x, 2); // 1920 x 1.4142
		Assert.Null(T("Beams").GetComponent<AnimateLocalscale_v2>());
	}

	[Fact]
	public void SetEggPixelSize_SizesTheEggAndTheToyBoxBetweenTheBars_AndTheToyFitsTheBox()
	{
		Scene.Load("toys");
		Scene.Run("frames 17");
		float RectHeight(string name) => ((RectTransform)T(name)).rect.height;
		int pixels = (int)((Screen.height - RectHeight("ppSE_UiInvisibleContainerTop(Clone)0") - RectHeight("ppSE_UiInvisibleContainerBottom(Clone)14")) * 0.8f);
		Assert.Equal(Width("Egg", pixels), T("Egg").localScale.x, 2);
		Assert.Null(T("Egg").GetComponent<AnimateLocalscale_v2>());
		float box = Width("ToyBox", pixels);
		Assert.Equal(box, T("ToyBox").localScale.x, 2);
		var parts = T("ToyBox").GetChild(0).GetChild(0).Cast<Transform>().Select(p => p.GetComponent<Renderer>().bounds).ToArray();
		var min = parts.Select(b => b.min).Aggregate(Vector3.Min);
		var max = parts.Select(b => b.max).Aggregate(Vector3.Max);
		Assert.Equal(0f, ((min + max) * 0.5f - T("ToyBox").position).magnitude, 3);
		var size = max - min;
		Assert.Equal(box, Mathf.Max(size.x, size.y, size.z), 2);
	}

	[Fact]
	public void InstantiateRandomGameObject_PutsOneOfItsListUnderANewRoot()
	{
		Scene.Load("toys");
		Scene.Run("frames 1");
		var root = T("Surprise").GetChild(0);
		Assert.Equal("GameObjectRoot", root.name);
		Assert.Contains(root.Cast<Transform>().Single().name, new[] { "Car(Clone)", "Duck(Clone)" });
	}

	[Fact]
	public void CurrentAssetLoader_ReplacesTheRootsChildren_AndGoes()
	{
		Scene.Load("toys");
		Scene.Run("frames 1");
		Assert.Equal(new[] { "Animal(Clone)" }, T("AnimalRoot").Cast<Transform>().Select(c => c.name));
		Assert.Null(Scene.Find("AssetLoader"));
	}

	[Fact]
	public void RandomlyRotate_TurnsEachFrame_AndChangeCameraMatrixTo2d_FacesTheCamera()
	{
		Scene.Load("toys");
		Scene.Run("frames 3");
		Assert.Equal(8f, T("Beams").eulerAngles.z, 2); // 2 degrees on Start and each frame
		var egg = T("Egg").eulerAngles;
		Assert.Equal(10f, egg.x, 2);
		Assert.Equal(0f, egg.y, 2);
		Assert.Equal(10f, egg.z, 2);
	}
}
