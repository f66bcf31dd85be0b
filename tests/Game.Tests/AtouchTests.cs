/*
 * Drives the atouch scene with mouse commands run through Scene.Run and reads back the mouse
 * records in AtouchInput.MouseAtouchArray and the live touches in AtouchInput.AtouchArray. Several
 * tests also assign AtouchInput.AtouchArray directly with hand-built Atouch values whose FingerId
 * differs from their index. This checks the gestures and AtouchDragMe without the mouse. Each test
 * begins by loading the scene afresh.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class AtouchTests
{
	/// <summary>
	/// Read again on each access, so it shows the first record as the latest command left it.
	/// </summary>
	static MouseAtouch Record => AtouchInput.MouseAtouchArray[0];
	/// <summary>
	/// Counts spawned stars by their root object's name.
	/// </summary>
	static int Stars() => Player.RootObjects().Count(go => go.name == "Star(Clone)");

	/// <summary>
	/// Scene.Load points the console at TextWriter.Null, so the capture must be installed after the
	/// load or it would be replaced.
	/// </summary>
	static StringWriter LoadAndListen()
	{
		Scene.Load("atouch");
		var output = new StringWriter();
		Console.SetOut(output);
		return output;
	}

	[Fact]
	public void Input_TurnsTheMouseIntoRecords_HandingTheLiveOnesToAtouchArray()
	{
		Scene.Load("atouch");
		Scene.Run("frames 1", "down 540 960");
		Assert.Equal((0, TouchPhase.Began, 1), (Record.FingerId, Record.Phase, Record.TapCount));
		Scene.Run("frames 1");
		Assert.Equal(TouchPhase.Stationary, Record.Phase);
		Scene.Run("move 600 960");
		Assert.Equal(TouchPhase.Moved, Record.Phase);
		Assert.Equal(new Vector2(600, 960), AtouchInput.AtouchArray.Single().ThePosition);
		Scene.Run("up 600 960");
		// A press that was held and moved ends with TapCount 0.
		Assert.Equal((TouchPhase.Ended, 0), (Record.Phase, Record.TapCount));
		Assert.Equal(TouchPhase.Ended, AtouchInput.AtouchArray.Single().Phase);
		Scene.Run("frames 1");
		// One frame after ending, the touch leaves AtouchArray while its record stays; eleven more
		// frames drop the record too.
		Assert.Empty(AtouchInput.AtouchArray);
		Scene.Run("frames 11");
		Assert.Empty(AtouchInput.MouseAtouchArray);
		Scene.Run("down 540 960", "up 540 960");
		Assert.Equal((TouchPhase.Ended, 1), (Record.Phase, Record.TapCount));
		// A second press 5 px from the first, two frames later, counts as a second tap.
		Scene.Run("down 545 960", "frames 2", "up 545 960");
		Assert.Equal(2, Record.TapCount);
		// After 12 idle frames, a press held for 40 frames resets the count to 0.
		Scene.Run("frames 12", "down 540 960", "frames 40", "up 540 960");
		Assert.Equal(0, Record.TapCount);
	}

	[Fact]
	public void TapButton_ATapTriggersAndInstantiates_ThenWaitsItsCooldown()
	{
		Scene.Load("atouch");
		Scene.Run("down 252 96", "up 252 96", "frames 1");
		Assert.Equal(1, Stars());
		Assert.Equal(0.5f, Scene.Find("TapButton").transform.localScale.x, 3);
		// Within the cooldown a second tap spawns nothing; after 12 frames the next one does.
		Scene.Run("down 300 96", "up 300 96");
		Assert.Equal(1, Stars());
		Scene.Run("frames 12", "down 252 96", "up 252 96");
		Assert.Equal(2, Stars());
		// The other button is destroyed by its own trigger and only then instantiates.
		Scene.Run("down 540 96", "up 540 96");
		Assert.Equal(2, Stars());
		Scene.Run("frames 1");
		Assert.Null(Scene.Find("OnceButton"));
		Assert.Equal(3, Stars());
		// A device touch ending on it, whose finger id is not its index.
		AtouchInput.AtouchArray = new[] { new Atouch { FingerId = 1, ThePosition = new Vector2(252, 96), Phase = TouchPhase.Ended } };
		Assert.True(AtouchGestures.SingleTapOnCollider(Scene.Find("TapButton").GetComponent<Collider>()));
	}

	[Fact]
	public void DragMe_FollowsTheDragThatBeganOnIt_KeepingTheGrip()
	{
		Scene.Load("atouch");
		// A drag that began beside it passes over it without taking it along.
		Scene.Run("down 700 96", "move 848 96", "move 848 300", "up 848 300", "frames 12");
		Assert.Equal(-4.5f, Scene.Find("DragMe").transform.position.y, 3);
		// The box centre is at screen (828, 96), since (1.5, -4.5) at 192 px a unit is 540 + 288
		// and 960 - 864. The grab is 20 px right and 10 px above it, so a 400 px rise lifts it
		// 400/192 while x keeps 1.5. The move after the release leaves it alone.
		Scene.Run("down 848 106", "move 848 506", "up 848 506", "move 100 100");
		var box = Scene.Find("DragMe").transform.position;
		Assert.Equal(1.5f, box.x, 3);
		Assert.Equal(-4.5f + 400f / 192f, box.y, 3);
		// A device touch whose finger id is not its index drags it, until it is cancelled and gone.
		var drag = Scene.Find("DragMe").GetComponent<AtouchDragMe>();
		foreach (var (y, phase) in new[] { (506f, TouchPhase.Began), (606f, TouchPhase.Moved), (606f, TouchPhase.Canceled) })
		{
			AtouchInput.AtouchArray = new[] { new Atouch { FingerId = 1, ThePosition = new Vector2(848, y), Phase = phase } };
			drag.Update();
		}
		AtouchInput.AtouchArray = new Atouch[0];
		drag.Update();
		// The cancelled step's 100 px still counts: 400 + 100 px in all.
		Assert.Equal(-4.5f + 500f / 192f, drag.transform.position.y, 3);
	}

	[Fact]
	public void SingleFingerSwipe_ReportsAQuickSwipeInItsDirectionOnce()
	{
		var output = LoadAndListen();
		// Two 60 px quick moves, one vertical and one horizontal, give exactly one "Swipe 0" line.
		Scene.Run("down 540 900", "move 540 960", "up 540 960", "frames 12", "down 540 900", "move 600 900", "up 600 900", "frames 12");
		Assert.Single(Regex.Matches(output.ToString(), "Swipe 0"));
		// A device touch has no mouse record to remove.
		AtouchInput.AtouchArray = new[] { new Atouch { FingerId = 2, DeltaPosition = new Vector2(0, 60), Phase = TouchPhase.Ended } };
		Assert.True(AtouchGestures.SingleFingerSwipe(0, 30));
	}

	[Fact]
	public void DebugAtouches_DrawsALinePerTouchAndADotPerLiveTouch()
	{
		var output = LoadAndListen();
		Scene.Run("down 100 1000");
		// One 1080 by 25 box line per touch, with its id and position.
		Assert.Single(Regex.Matches(output.ToString(), @"GUI.Box \(x:0.00, y:0.00, width:1080.00, height:25.00\)  Id : 0 Pos : \(100.00, 1000.00\)"));
		var dot = Scene.Find("TouchDots(Clone)").transform.GetChild(0).GetComponent<GUITexture>();
		Assert.Equal(new Vector2(100, 1000), dot.pixelInset.position);
		Scene.Run("up 100 1000");
		Assert.Contains("Phase : Ended", output.ToString());
		Assert.Equal(0, Scene.Find("TouchDots(Clone)").transform.childCount);
	}

	[Fact]
	public void ReplaceOnClick_AClickBetweenTheBarsShowsTheNext_NotOnABar()
	{
		Scene.Load("atouch");
		// The centre click shows the next item, and the click at y 1800 changes nothing, leaving
		// Tiger(Clone) alone on Stage.
		Scene.Run("frames 1", "down 540 960", "up 540 960", "frames 12", "down 540 1800", "up 540 1800");
		var stage = Scene.Find("Stage").transform;
		Assert.Equal("Tiger(Clone)", Assert.Single(stage.Cast<Transform>()).name);
	}
}
