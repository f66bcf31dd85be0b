using UnityEngine;
using static SceneKit;

// The opC_To2 touch system: the handler that turns the mouse into touches, a draggable box, a tap
// box (active in the "Play" state) and a touch-start box. Each of the two fires its trigger helpers:
// the broadcast pops its own scale, the message makes the spawner drop a star at the origin.
public static class TouchScene
{
	public static void Build()
	{
		MainCamera();
		var globals = Object("Globals");
		Add<PlatformResolutionData>(globals);
		Add<StateHandler>(globals, s => s.UiState = "Play");
		Add<opC_To2_Handler>(Object("TouchHandler"));
		Add<opC_To2_DragCollider>(Box("DragBox", Vector3.zero, Vector3.one));
		var spawner = Object("Spawner");
		Add<opC_H_InstantiateDestroy>(spawner, s =>
		{
			s.TriggerIds = new[] { "Tap", "TouchStart" };
			s.GameObjectsToInstantiate = new[] { Player.Prefab("Star") };
		});
		var tap = TriggerBox("TapBox", new Vector3(0, 3, 0), "Tap", spawner);
		Add<opC_To2_TapCollider>(tap, t => t.ActiveOnUiStates = new[] { "Play" });
		Add<opC_To2_TouchStartCollider>(TriggerBox("TouchStartBox", new Vector3(0, -3, 0), "TouchStart", spawner));
	}

	// A box whose helpers fire only when its collider script calls them, with its scale receiver.
	static GameObject TriggerBox(string name, Vector3 position, string triggerId, GameObject target)
	{
		var box = Box(name, position, Vector3.one);
		Add<opC_H_BroadCastTriggerId>(box, b =>
		{
			b.ExecuteOnInit = false;
			b.TriggerId = triggerId;
			b.BroadcastToGameObjects = new[] { box };
		});
		Add<opC_H_SendMessageTriggerId>(box, s =>
		{
			s.ExecuteOnInit = false;
			s.TriggerId = triggerId;
			s.SendMessageToGameObjects = new[] { target };
		});
		Add<AnimateLocalscale_v2>(box, a =>
		{
			a.ExecuteOnInit = false;
			a.TriggerIds = new[] { triggerId };
			a.ScaleB = new Vector2(0.5f, 0.5f);
			a.DestroyComponentOnFinish = false;
		});
		return box;
	}
}
