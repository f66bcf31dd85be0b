using UnityEngine;
using static SceneKit;

// Toys and scenery under the control bars: the egg and the toy box sized between the bars, the
// beams and backdrop that fill the screen, a random surprise toy, the animal loaded into its root
// with the moving ground, and the Animate* scripts. The bottom bar's buttons send StartAnimationOne
// to Four to the animal, the top bar's first button replays the animations.
public static class ToysScene
{
	static readonly string[] Numbers = { "One", "Two", "Three", "Four" };

	public static void Build()
	{
		// A perspective camera looking a little down, so that facing it turns an object.
		var camera = MainCamera();
		camera.orthographic = false;
		camera.transform.eulerAngles = new Vector3(10, 0, 0);

		var animalRoot = Object("AnimalRoot");
		var animations = Object("Animations");
		var ui = UiPresets.Handler();
		foreach (var preset in ui.UiElements)
		{
			if (preset.TheName == "TopImageButtonOne") Sends(preset.ThePrefab, "Play", animations);
			for (int i = 0; i < 4; i++)
				if (preset.TheName == "BottomImageButton" + Numbers[i]) Sends(preset.ThePrefab, "StartAnimation" + Numbers[i], animalRoot);
		}
		Add<ppSE_UiControlsTop>(UiPresets.Screen("TopControls"));
		Add<ppSE_UiControlsBottom>(UiPresets.Screen("BottomControls"));

		// The 2d egg: sized between the bars, then grown from nothing; it faces the camera.
		var egg = Box("Egg", new Vector3(0, 0, 5), Vector3.one);
		Add<FillScreen>(egg);
		Add<SetEggPixelSize>(egg, s => s.ExecuteOnInit = true);
		Add<AnimateLocalscale_v2>(egg, a => { a.InitOnStart = false; a.SetAToInitScale = true; a.TheTweenName = TweenName.EaseOutBack; });
		Add<Toy2dScriptOrder>(egg, t => t.InitOnStart = true);
		Add<ChangeCameraMatrixTo2d>(egg, c => c.AddEulerAngles = new Vector3(0, 0, 10));

		// The 3d toy box: sized between the bars, then one random toy fitted inside it.
		var toys = new[] { Toy("Car", ("Body", new Vector3(0, 1, 0), new Vector3(4, 1, 2)), ("Cabin", new Vector3(0, 2, 0), new Vector3(2, 1, 2))),
			Toy("Duck", ("Body", new Vector3(0, 0.5f, 0), new Vector3(2, 1, 1)), ("Head", new Vector3(0.75f, 1.25f, 0), new Vector3(0.5f, 0.5f, 0.5f))) };
		var toyBox = Box("ToyBox", Vector3.zero, Vector3.one);
		Add<FillScreen>(toyBox);
		Add<SetEggPixelSize>(toyBox, s => s.ExecuteOnInit = true);
		Add<InstantiateInsideBoundingBox>(toyBox, b =>
		{
			b.BoundingBoxGameObject = toyBox;
			b.GameObjectRoot = Player.Prefab("ToyRoot");
			b.GameObjectsToInstantiate = toys;
			b.TheParentGameObject = toyBox;
		});
		Add<ToyLoader3d>(toyBox, t => t.InitOnStart = true);

		// The beams behind: fill the screen's diagonal, grow, and turn.
		var beams = Box("Beams", new Vector3(0, 0, 15), Vector3.one);
		Add<FillScreen>(beams);
		Add<FillScreenRadial>(beams, r => r.InitOnStart = false);
		Add<AnimateLocalscale_v2>(beams, a => { a.InitOnStart = false; a.SetAToInitScale = true; });
		Add<Beams>(beams, b => b.InitOnStart = true);
		Add<RandomlyRotate>(beams, r => r.RotateAxis = new Vector3(0, 0, 2));
		var backdrop = Box("Backdrop", new Vector3(0, 0, 20), Vector3.one);
		Add<FillScreen>(backdrop);
		Add<FillScreenSquare>(backdrop);

		Add<InstantiateRandomGameObject>(Object("Surprise", null, new Vector3(0, -4, 0)), r =>
		{
			r.GameObjectsToInstantiate = toys;
			r.ParentGameObjectIsMe = true;
			r.InitOnStart = true;
		});

		// The animal, loaded in place of the placeholder, sets its animator and the ground's speed.
		Object("Placeholder", animalRoot);
		var animal = Player.Prefab("Animal");
		Add<Animator>(animal);
		Add<AnimatorSetStates>(animal, s => s.AnimatorValues = new[]
		{
			State(0, 0, false, 0, "Idle"), State(1, 0.5f, false, 1, "Walk"), State(2, 1, false, 3, "Run"), State(2, 1, true, 3, ""),
		});
		Add<CurrentAssetLoader>(Object("AssetLoader"), l => l.GameObjectToInstantiate = animal);
		Add<MovingSceneryHandler>(Object("Ground"), m =>
		{
			m.SceneryPrefab = Player.Prefab("GroundSection");
			m.ScenerySectionLength = 10;
			m.Speed = 0;
		});

		// Each Animate* script with its own curve: the first ones on start, the _v2 ones again on "Play".
		Add<AnimatePosition>(Object("Slide", animations, new Vector3(-3, -4, 0)), a =>
		{
			a.StartAnimationOnStart = true; a.PositionA = new Vector3(-3, -2, 0); a.PositionB = new Vector3(-3, -4, 0);
			a.AnimationFrames = 10; a.StartAnimationAfterFrame = 5; a.TheTweenName = TweenName.EaseInQuad;
		});
		Add<AnimatePosition_v2>(Object("Slide2", animations, new Vector3(3, -4, 0)), a =>
		{
			a.TriggerIds = new[] { "Play" }; a.PositionA = new Vector3(3, -2, 0); a.PositionB = new Vector3(3, -4, 0);
			a.AnimationFrames = 10; a.TheTweenName = TweenName.EaseOutQuad; a.DestroyComponentOnFinish = false;
		});
		Add<AnimateRotation>(Object("Turn", animations, new Vector3(-3, 0, 0)), a =>
		{
			a.StartAnimationOnStart = true; a.RotationA = new Vector3(0, 0, 90); a.AnimationFrames = 10; a.TheTweenName = TweenName.EaseInCubic;
		});
		Add<AnimateRotation_v2>(Object("Turn2", animations, new Vector3(3, 0, 0)), a =>
		{
			a.TriggerIds = new[] { "Play" }; a.RotationA = new Vector3(0, 0, 90); a.AnimationFrames = 10;
			a.TheTweenName = TweenName.EaseOutBounce; a.DestroyComponentOnFinish = false;
		});
		Add<AnimateLocalscale>(Object("Grow", animations, new Vector3(-3, 2, 0)), a =>
		{
			a.StartAnimationOnStart = true; a.ScaleA = new Vector2(2, 2); a.AnimationFrames = 10; a.TheTweenName = TweenName.EaseInSine;
		});
		Add<AnimateLocalscale_v2>(Object("Grow2", animations, new Vector3(3, 2, 0)), a =>
		{
			a.TriggerIds = new[] { "Play" }; a.ScaleA = new Vector2(2, 2); a.AnimationFrames = 10;
			a.TheTweenName = TweenName.EaseOutElastic; a.DestroyComponentOnFinish = false;
		});
	}

	// A bar button's prefab that broadcasts the trigger id to the target and its children on a click.
	static void Sends(GameObject button, string triggerId, GameObject target)
	{
		Add<UiButtonInstantiateOnClick>(button, b => b.UseInstantiateDelayPrefab = false);
		Add<opC_H_BroadCastTriggerId>(button, b =>
		{
			b.ExecuteOnInit = false;
			b.TriggerId = triggerId;
			b.BroadcastToGameObjects = new[] { target };
		});
	}

	static GameObject Toy(string name, params (string name, Vector3 position, Vector3 size)[] parts)
	{
		var toy = Player.Prefab(name);
		foreach (var part in parts) Box(part.name, part.position, part.size, toy);
		return toy;
	}

	static AnimatorValue State(int state, float speed, bool jump, float groundSpeed, string crossfadeTo) => new AnimatorValue
	{
		TheInts = new[] { new AnimatorInt { TheName = "State", TheInt = state } },
		TheFloats = new[] { new AnimatorFloat { TheName = "Speed", TheFloat = speed } },
		TheBooleans = new[] { new AnimatorBoolean { TheName = "Jump", TheBoolean = jump } },
		GroundSpeed = groundSpeed,
		CrossfadeTo = crossfadeTo,
	};
}
