using System.Linq;
using UnityEngine;
using Xunit;

public class TouchTests
{
	static Touch[] Touches => opC_To2_Global.opC_To2_HandlerScript.Touches;
	static int Stars() => Player.RootObjects().Count(go => go.name == "Star(Clone)");
	static Touch At(int id, float x, float y, TouchPhase phase) => new Touch { fingerId = id, position = new Vector2(x, y), phase = phase };

	[Fact]
	public void Handler_TurnsTheLeftButtonIntoTouch10000_UntilDeviceTouchesReplaceIt()
	{
		Scene.Load("touch");
		Scene.Run("down 100 100");
		Assert.Equal((10000, TouchPhase.Began, 1), (Touches[0].fingerId, Touches[0].phase, Touches[0].tapCount));
		Scene.Run("move 150 100");
		Assert.Equal((TouchPhase.Moved, new Vector2(50, 0)), (Touches[0].phase, Touches[0].deltaPosition));
		Scene.Run("frames 1");
		Assert.Equal(TouchPhase.Stationary, Touches[0].phase);
		Scene.Run("up 150 100");
		Assert.Equal(TouchPhase.Ended, Touches[0].phase);
		Scene.Run("down 150 100");
		Assert.Equal(2, Touches[0].tapCount);
		Input.SetTouches(new Touch { fingerId = 3, phase = TouchPhase.Began });
		Scene.Run("frames 1");
		Assert.Equal(3, Assert.Single(Touches).fingerId);
	}

	[Fact]
	public void DragCollider_FollowsTheDragThatBeganOnIt_KeepingTheGrip_UntilItEnds()
	{
		Scene.Load("touch");
		// 1920 px over an orthographic size of 5: 192 px a unit. Grabbed 48 px right of the centre.
		Scene.Run("down 588 960", "move 748 960", "up 748 960", "down 300 960", "move 100 960");
		var box = Scene.Find("DragBox").transform;
		Assert.Equal(160f / 192f, box.position.x, 3);
		Assert.Equal(0f, box.position.y, 3);
		// A device touch that is cancelled and then gone ends the drag where it was.
		foreach (var touch in new[] { At(0, 700, 960, TouchPhase.Began), At(0, 700, 1060, TouchPhase.Moved), At(0, 700, 1060, TouchPhase.Canceled) })
		{
			Input.SetTouches(touch);
			Scene.Run("frames 1");
		}
		Input.SetTouches();
		Scene.Run("frames 1");
		Assert.Equal(100f / 192f, box.position.y, 3);
		// Twelve device touches, the first on the box: the first eleven are searched.
		Touch[] Twelve(float y, TouchPhase phase) => Enumerable.Range(0, 12).Select(i => i == 0 ? At(0, 700, y, phase) : At(i, 100, 960, TouchPhase.Stationary)).ToArray();
		Input.SetTouches(Twelve(1060, TouchPhase.Began));
		Scene.Run("frames 1");
		Input.SetTouches(Twelve(1160, TouchPhase.Moved));
		Scene.Run("frames 1");
		Input.SetTouches();
		Scene.Run("frames 1");
		Assert.Equal(200f / 192f, box.position.y, 3);
		// With a camera of its own, 2 units right of the main one, the drag starts where that camera shows the box.
		var side = new GameObject("SideCamera").AddComponent<Camera>();
		side.orthographic = true;
		side.transform.position = new Vector3(2, 0, -10);
		box.GetComponent<opC_To2_DragCollider>().CurrentCamera = side;
		Scene.Run("up 100 960", "down 316 1160", "move 416 1160");
		Assert.Equal(260f / 192f, box.position.x, 3);
		// Not dragging, as before the handler's Awake.
		Scene.Run("up 416 1160");
		opC_To2_Global.opC_To2_HandlerScript = null;
		box.GetComponent<opC_To2_DragCollider>().Execute();
	}

	[Fact]
	public void TapCollider_AQuickTapFiresBothHelpers_NotASlideNorInAnotherUiState()
	{
		Scene.Load("touch");
		Scene.Run("down 540 1536", "up 540 1536", "frames 1");
		Assert.Equal(1, Stars());
		Assert.Equal(0.5f, Scene.Find("TapBox").transform.localScale.x, 3);
		Scene.Run("frames 20", "down 540 1536", "up 620 1536", "frames 1");
		Assert.Equal(1, Stars());
		GlobalVariables.StateHandlerScript.UiState = "Popup";
		Scene.Run("frames 20", "down 540 1536", "up 540 1536", "frames 1");
		Assert.Equal(1, Stars());
	}

	[Fact]
	public void TouchStartCollider_FiresOncePerTouchThatBeginsOnIt()
	{
		Scene.Load("touch");
		Scene.Run("down 540 384", "frames 3", "up 540 384", "down 540 384", "frames 2");
		Assert.Equal(2, Stars());
		Assert.True(Scene.Find("TouchStartBox").transform.localScale.x < 1);
	}
}
