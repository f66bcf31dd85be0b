using UnityEngine;
using static SceneKit;

// The UI layout engine with its presets, the control bars and the popups.
public static class UiScene
{
	public static void Build()
	{
		MainCamera();
		UiPresets.Handler();
		Add<ppSE_UiControlsTop>(UiPresets.Screen("TopControls"));
		Add<ppSE_UiControlsBottom>(UiPresets.Screen("BottomControls"));
	}
}
