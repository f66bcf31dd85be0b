using UnityEngine;
using static SceneKit;

// The opC_To2 touch system: the handler that turns the mouse into touches and a draggable box.
public static class TouchScene
{
	public static void Build()
	{
		MainCamera();
		var globals = Object("Globals");
		Add<PlatformResolutionData>(globals);
		Add<StateHandler>(globals);
		Add<opC_To2_Handler>(Object("TouchHandler"));
		Add<opC_To2_DragCollider>(Box("DragBox", Vector3.zero, Vector3.one));
	}
}
