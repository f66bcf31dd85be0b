using UnityEngine;
using static SceneKit;

// The Atouch system: AtouchInput first (its Start sets up the arrays, its Update runs before the
// others'), the debug display, a swipe-up reporter, and ReplaceOnClick between the bars (drawn
// before it, as it looks them up in Start). The buttons and the draggable box sit below its tap rect.
public static class AtouchScene
{
	public static void Build()
	{
		MainCamera();
		UiPresets.Handler();
		Add<AtouchInput>(Object("AtouchInput"));
		var dot = Player.Prefab("TouchDot");
		dot.AddComponent<GUITexture>();
		Add<DebugAtouches>(Object("DebugAtouches"), d =>
		{
			d.DebugDisplayParentPrefab = Player.Prefab("TouchDots");
			d.DebugDisplayChildPrefab = dot;
		});
		Add<SwipeReporter>(Object("SwipeUp"), s => s.Precision = 30);
		Add<ppSE_UiControlsTop>(UiPresets.Screen("TopControls"));
		Add<ppSE_UiControlsBottom>(UiPresets.Screen("BottomControls"));
		var stage = Object("Stage");
		Add<ReplaceOnClick>(Object("Replace"), r =>
		{
			r.TopContainerName = "ppSE_UiInvisibleContainerTop(Clone)0";
			r.BottomContainerName = "ppSE_UiInvisibleContainerBottom(Clone)14";
			r.TheParentGameObject = stage;
			r.GameObjectsToInstantiate = new[] { Player.Prefab("Lion"), Player.Prefab("Tiger"), Player.Prefab("Bear") };
		});
		var star = Player.Prefab("Star");
		// Pops on a tap and drops a star at once.
		var button = Box("TapButton", new Vector3(-1.5f, -4.5f, 0), Vector3.one);
		Add<AnimateLocalscale_v2>(button, a =>
		{
			a.ExecuteOnInit = false;
			a.TriggerIds = new[] { "Tapped" };
			a.ScaleB = new Vector2(0.5f, 0.5f);
			a.DestroyComponentOnFinish = false;
		});
		Button(button, "Tapped", star, false);
		// Is destroyed by its tap and drops its star then.
		var once = Box("OnceButton", new Vector3(0, -4.5f, 0), Vector3.one);
		Add<opC_H_InstantiateDestroy>(once, d => { d.TriggerIds = new[] { "Gone" }; d.GameObjectsToDestroy = new[] { once }; });
		Button(once, "Gone", star, true);
		Add<AtouchDragMe>(Box("DragMe", new Vector3(1.5f, -4.5f, 0), Vector3.one));
	}

	static void Button(GameObject box, string triggerId, GameObject star, bool onDestroy) => Add<AtouchTapButton>(box, b =>
	{
		b.TriggerId = triggerId;
		b.SendTriggerIdToGameObjects = new[] { box };
		b.InstantiateWhenTapped = new[] { star };
		b.InstantiateOnDestroy = onDestroy;
	});
}

// Logs each swipe that AtouchGestures reports in its direction (degrees from up, negative to the left).
public class SwipeReporter : MonoBehaviour
{
	public float Angle;
	public float Precision;

	public void Update()
	{
		if (AtouchGestures.SingleFingerSwipe(Angle, Precision))
			Debug.Log("Swipe " + Angle);
	}
}
