using System.Linq;
using UnityEngine;
using Xunit;

public class TouchTests
{
	static Touch[] Touches => opC_To2_Global.opC_To2_HandlerScript.Touches;
	static int Stars() => Player.RootObjects().Count(go => go.name == "Star(Clone)");

	[Fact]
	public void Handler_TurnsTheLeftButtonIntoTouch10000_UntilDeviceTouchesReplaceIt()
	{
		Scene.Load("touch");
		Scene.Run("down 100 100");
		Assert.Equal((10000, TouchPhase.Began, 1), (Touches[0].fingerId, Touches[0].phase, Touches[0].tapCount));
		Scene.Run("move 150 100");
		Assert.Equal(TouchPhase.Moved, Touches[0].phase);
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
		var box = Scene.Find("DragBox").transform.position;
		Assert.Equal(160f / 192f, box.x, 3);
		Assert.Equal(0f, box.y, 3);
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
