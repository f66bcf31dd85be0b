using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The gamepad's raw input is static: each test releases what it pressed.
public class PlatformerTests
{
	static Transform Player => Scene.Find("Player").transform;

	// The player's place after each of the given number of frames.
	static List<Vector3> Positions(int frames)
	{
		var positions = new List<Vector3>();
		for (int i = 0; i < frames; i++)
		{
			Scene.Run("frames 1");
			positions.Add(Player.position);
		}
		return positions;
	}

	static List<float> Heights(int frames) => Positions(frames).Select(p => p.y).ToList();

	[Fact]
	public void Gamepad_HeldButtonsSetTheRawInput()
	{
		Scene.Load("platformer");
		var seen = new List<(float, int)>();
		foreach (var command in new[] { "press ButtonRight", "press ButtonLeft", "release ButtonRight", "release ButtonLeft", "press ButtonA", "release ButtonA" })
		{
			Scene.Run(command);
			seen.Add((opC_GPI_Global.RawInputHorizontal, opC_GPI_Global.RawInputButtonOne));
		}
		Assert.Equal(new[] { (1f, 0), (0f, 0), (-1f, 0), (0f, 0), (0f, 1), (0f, 0) }, seen);
	}

	[Fact]
	public void Movement_FallsBouncesBackAndStandsOnTheFloor()
	{
		Scene.Load("platformer");
		// The floor's top is at -0.5 and the controller 2 high: standing, the player is at 0.5.
		var heights = Heights(60);
		Assert.Equal(0.5f, heights[20], 4);
		// After 22 steps in the air (over 10) it bounces back a fifth of its 0.23 a step.
		Assert.Equal(0.5f + 0.2f * 0.23f, heights[21], 4);
		Assert.Equal(0.5f, heights[59], 4);
		Assert.True(Player.GetComponent<CharacterController>().isGrounded);
		Assert.Equal(0f, Player.position.z);
	}

	[Fact]
	public void Movement_WalksWhileHeldAndSlowsWithItsGrip()
	{
		Scene.Load("platformer");
		Scene.Run("frames 60", "press ButtonRight", "frames 40", "release ButtonRight");
		float released = Player.position.x;
		var xs = Positions(60).Select(p => p.x - released).ToList();
		// Full speed is 0.035 x 0.8 / (1 - 0.8) = 0.14 a step; the release is read a step later,
		// and from then the grip keeps 0.8 of the speed each step.
		Assert.InRange(released, 5f, 6f);
		Assert.Equal(0.112f, xs[0], 3);
		Assert.Equal(0.112f + 0.0896f, xs[1], 3);
		Assert.Equal(0.56f, xs[59], 3);
		Assert.Equal(0.5f, Player.position.y, 4);
	}

	[Fact]
	public void Movement_JumpsOnlyWhenItHasLatelyTouchedTheFloor()
	{
		Scene.Load("platformer");
		// A is read from the 18th step, 18 steps after the fall began: no jump until it lands.
		Scene.Run("frames 16", "press ButtonA");
		var heights = Heights(20);
		Scene.Run("release ButtonA");
		Assert.Equal(0.5f, heights[3], 4);
		Assert.Equal(1.05f, heights.Skip(4).Max(), 3);
	}

	[Fact]
	public void Movement_StopsRisingAtTheCeiling()
	{
		Scene.Load("platformer");
		Scene.Run("frames 60", "press ButtonLeft", "frames 44", "release ButtonLeft", "frames 30", "press ButtonA");
		var heights = Heights(6);
		Scene.Run("release ButtonA");
		// Under the roof, whose bottom is 0.25 above the player's top: it touches it and falls at once.
		Assert.InRange(Player.position.x, -8f, -4f);
		Assert.Equal(new[] { 0.6f, 0.69f, 0.75f, 0.74f, 0.72f, 0.69f }, heights.Select(h => Mathf.Round(h * 100) / 100));
	}

	[Fact]
	public void PixelPosition_PutsTheCoinOnThePixelGrid()
	{
		Scene.Load("platformer");
		var coin = Scene.Find("Coin");
		var pixel = coin.GetComponent<opC_TM2_PixelPosition>();
		var seen = new List<Vector3>();
		// (1.53, 3.47) at 16 pixels a unit is (24.48, 55.52).
		foreach (var process in new[] { ENUM_TM2_ProcessFloat.Round, ENUM_TM2_ProcessFloat.Ceil, ENUM_TM2_ProcessFloat.Floor })
		{
			pixel.ProcessPixelPosition = process;
			Scene.Run("frames 1");
			seen.Add(coin.transform.position * 16);
		}
		Assert.Equal(new[] { new Vector3(24, 56, 0), new Vector3(25, 56, 0), new Vector3(24, 55, 0) }, seen);
	}

	[Fact]
	public void PixelPositionPhysics_PushesTheBodyTowardsThePixelGrid()
	{
		Scene.Load("platformer");
		Scene.Run("frames 1");
		// Pushed at init and in the step to the velocity of the gap to (-2.5, 3.5), then moved a
		// fixed step.
		var body = Scene.Find("Body");
		Assert.Equal(0.03f, body.GetComponent<Rigidbody>().velocity.x, 4);
		Assert.Equal(0.03f, body.GetComponent<Rigidbody>().velocity.y, 4);
		Assert.Equal(-2.53f + 0.0006f, body.transform.position.x, 4);
		Assert.Equal(3.47f + 0.0006f, body.transform.position.y, 4);
		// It closes in on the grid and never passes it.
		var xs = Enumerable.Range(0, 100).Select(_ => { Scene.Run("frames 1"); return body.transform.position.x; }).ToList();
		Assert.All(xs, x => Assert.True(x < -2.5f));
		Assert.True(xs.Last() > -2.505f);
	}

	[Fact]
	public void QuickMove_SwingsThePlatformToItsEndAndBack()
	{
		Scene.Load("platformer");
		var platform = Scene.Find("Platform").transform;
		var xs = new List<float>();
		for (int i = 0; i < 3; i++)
		{
			Scene.Run("frames 25");
			xs.Add(platform.position.x);
		}
		Assert.Equal(new[] { 7.5f, 9f, 7.5f }, xs.Select(x => Mathf.Round(x * 1000) / 1000));
	}

	[Fact]
	public void TextureSprite_ShowsOneTileAtItsSizeAndOrigin()
	{
		Scene.Load("platformer");
		Scene.Run("frames 1");
		var sprite = Scene.Find("TileSprite");
		var material = sprite.GetComponent<Renderer>().material;
		// The 16 pixel tile at (32, 16) of 256: uv y counts from the bottom; 16 pixels are a unit.
		Assert.Equal(new Vector2(0.125f, 0.875f), material.mainTextureOffset);
		Assert.Equal(new Vector2(0.0625f, 0.0625f), material.mainTextureScale);
		Assert.Equal(new Vector3(1, 1, 16), sprite.transform.localScale);
		// Origin (1, 1) shifts the tile half its size right and down.
		Assert.Equal(new Vector3(0.5f, -0.5f, 0), sprite.transform.localPosition);
		// On an image twice as wide as high the tile keeps its size.
		sprite.GetComponent<opC_TM2_TextureSprite>().ImageSize = new Vector2(512, 256);
		sprite.GetComponent<opC_TM2_TextureSprite>().Execute();
		Assert.Equal(new Vector3(1, 1, 16), sprite.transform.localScale);
	}
}
