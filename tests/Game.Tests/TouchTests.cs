using UnityEngine;
using Xunit;

public class TouchTests
{
	[Fact]
	public void DragCollider_FollowsTheMouseDragThatBeganOnIt()
	{
		Scene.Load("touch");
		// 1920 px over an orthographic size of 5: 192 px a unit; 160 px right is 0.833 units.
		Scene.Run("down 540 960", "move 700 960", "up 700 960");
		var box = Scene.Find("DragBox").transform.position;
		Assert.Equal(160f / 192f, box.x, 3);
		Assert.Equal(0f, box.y, 3);
	}
}
