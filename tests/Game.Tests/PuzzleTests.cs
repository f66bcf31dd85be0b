/*
 * Drives the puzzle scene with mouse commands placed at the screen pixels of world points, then
 * inspects the selector, the loaded pieces and the handler reached through
 * opC_Puz_Global.opC_Puz_HandlerScript. Px converts world points through a camera of orthographic
 * size 5, and Tap and Drag build on it. Step flicks the selector one tile left, and Click presses
 * a button found by its label. Tests open a puzzle by tapping the tile at the centre. Some first
 * step the selector or change the handler's data, so that the load picks up the change.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PuzzleTests
{
	// Screen pixels of a world point under the scene's camera (orthographic size 5 at the origin).
	static string Px(Vector3 world)
	{
		// Ten world units span the screen height, so a 1920 px high screen has 192 px a unit and
		// world (1, 0) becomes "732 960".
		float perUnit = Screen.height / 10f;
		// The invariant culture writes fractional pixels with a dot whatever the current culture
		// is.
		return string.Format(CultureInfo.InvariantCulture, "{0} {1}", Screen.width / 2f + world.x * perUnit, Screen.height / 2f + world.y * perUnit);
	}

	static void Tap(Vector3 world) => Scene.Run("down " + Px(world), "up " + Px(world));
	static void Drag(Vector3 from, Vector3 to) => Scene.Run("down " + Px(from), "move " + Px(to), "up " + Px(to));
	// One tile step (1036 px on both screens) to the left, from and to the gaps between the tiles.
	static void Step()
	{
		// Starts 520 px right of centre, between two tiles; on a 1080 wide screen it runs from
		// 1060 to 24.
		int x = Screen.width / 2 + 520;
		Scene.Run($"down {x} 300", $"move {x - 1036} 300", $"move {x - 1036} 300", $"up {x - 1036} 300");
	}

	static ppP_PuzzlePiece Piece(string id) => Scene.Find(id).GetComponent<ppP_PuzzlePiece>();
	static opC_Puz_Handler Handler => opC_Puz_Global.opC_Puz_HandlerScript;

	// Clicks the button whose label passes the test, as the example's click command does.
	static void Click(Func<string, bool> label)
	{
		// The label's parent must hold a Button, because the click command names that parent;
		// First throws if no label matches.
		var text = Player.RootObjects().SelectMany(r => r.GetComponentsInChildren<Text>()).First(t => label(t.text) && t.transform.parent.GetComponent<Button>() != null);
		Scene.Run("click " + text.transform.parent.name);
	}

	[Fact]
	public void Selector_OneTileAPuzzle_AFlickGlidesOnAndStopsAtTheEnds()
	{
		Scene.Load("puzzle");
		var selector = Scene.Find("Selector").transform;
		Assert.Equal(new[] { "FreeTile(Clone)", "FreeTile(Clone)", "FreeTile(Clone)", "LockedTile(Clone)" }, selector.Cast<Transform>().Select(t => t.name));
		var last = selector.GetChild(3);
		// Released while still moving left, so the selector keeps gliding after the release.
		Scene.Run("down 1040 300", "move 540 300", "up 40 300");
		float released = selector.position.x;
		Scene.Run("frames 1");
		Assert.True(selector.position.x < released - 1);
		Scene.Run("frames 60");
		// It stops with the last tile, the LockedTile, at the centre.
		Assert.Equal(-selector.GetComponent<ScrollableSelector>().LastPositionX, selector.position.x, 3);
		Assert.Equal(0f, last.position.x, 3);
		// The flick back takes its speed from its own start, not from where the last drag ended.
		Scene.Run("down 40 300", "move 1040 300", "up 1040 300", "frames 60");
		Assert.Equal(0f, selector.position.x, 3);
	}

	[Fact]
	public void FreeTile_Tap_HidesTheSelectorAndLoadsItsPuzzle()
	{
		Scene.Load("puzzle");
		// The world origin is the centre tile, the first FreeTile.
		Tap(Vector3.zero);
		Assert.Null(Scene.Find("Selector"));
		Assert.Equal("Puzzles", Scene.Find("CurrentPuzzle").transform.parent.name);
		Assert.NotNull(Scene.Find("BackButton(Clone)"));
		var board = Scene.Find("BoardA").GetComponent<Renderer>().sharedMaterial;
		// The board takes the handler's first image and masks it with the first board's alpha.
		Assert.Same(Handler.Images[0], board.GetTexture("_MainTex"));
		Assert.Same(Handler.Boards[0].TheAlpha, board.GetTexture("_Mask"));
		Assert.Same(Handler.Backgrounds[0], Scene.Find("Background(Clone)").GetComponent<Renderer>().sharedMaterial.GetTexture("_MainTex"));
		// a2 is the right half of the board and the right half of atlas A (1024 x 512).
		var a2 = Piece("a2");
		var material = a2.GetComponent<Renderer>().sharedMaterial;
		Assert.Same(Handler.PieceAtlases[0].TheAlpha, material.GetTexture("_Mask"));
		Assert.Equal(new Vector2(0.5f, 0), material.GetTextureOffset("_MainTex"));
		Assert.Equal(new Vector2(0.25f, 0), material.GetTextureOffset("_Mask"));
		Assert.Equal(new Vector2(0.25f, 1), material.GetTextureScale("_Mask"));
		Assert.Equal(1.40625f, a2.GoalPosition.x, 3);
		Assert.Equal(0f, a2.GoalPosition.y, 3);
		// Pieces start shrunk by StartScaleFactor, and the two pieces get different start slots.
		Assert.Equal(a2.TheLocalScale * a2.StartScaleFactor, a2.transform.localScale);
		Assert.True(a2.StartScaleFactor < 1);
		Assert.NotEqual(Piece("a1").StartPosition, a2.StartPosition);
	}

	// Slot 0 and 1 (start z -2 and -5) and a1's goal, moved with the board by the puzzle offset;
	// the third tile's puzzle is the one on board A laid out RightOrBottom.
	[Theory]
	[InlineData(1080, 1920, ENUM_opC_Puz_PuzzlePosition.LeftOrTop, -1.406f, 2.188f, -0.938f, -3.724f, 0.938f, -1.901f)]
	[InlineData(1080, 1920, ENUM_opC_Puz_PuzzlePosition.MiddleOrCenter, -1.406f, 0f, 0f, 3.906f, 0f, -3.906f)]
	[InlineData(1080, 1920, ENUM_opC_Puz_PuzzlePosition.RightOrBottom, -1.406f, -2.188f, -0.938f, 3.724f, 0.938f, 1.901f)]
	[InlineData(1920, 1080, ENUM_opC_Puz_PuzzlePosition.LeftOrTop, -6.389f, 0f, 6.620f, -1.667f, 3.380f, 1.667f)]
	[InlineData(1920, 1080, ENUM_opC_Puz_PuzzlePosition.MiddleOrCenter, -2.5f, 0f, 6.944f, 0f, -6.944f, 0f)]
	[InlineData(1920, 1080, ENUM_opC_Puz_PuzzlePosition.RightOrBottom, 1.389f, 0f, -6.620f, -1.667f, -3.380f, 1.667f)]
	public void Layout_PutsStartSlotsAndGoalsWhereThePositionSays(int width, int height, ENUM_opC_Puz_PuzzlePosition position,
		float goalX, float goalY, float slot0X, float slot0Y, float slot1X, float slot1Y)
	{
		Scene.Load("puzzle", width, height);
		// Two steps put the third tile at the centre. Its puzzle already uses RightOrBottom, while
		// the other cases set the first puzzle's position before the tap loads it.
		if (position == ENUM_opC_Puz_PuzzlePosition.RightOrBottom) { Step(); Step(); }
		else Handler.Puzzles[0].PuzzlePosition = position;
		Tap(Vector3.zero);
		var pieces = new[] { Piece("a1"), Piece("a2") };
		// Either piece may take either slot, so each slot is found by its start z.
		var slot0 = pieces.Single(p => p.StartPosition.z == -2).StartPosition;
		var slot1 = pieces.Single(p => p.StartPosition.z == -5).StartPosition;
		var goal = pieces[0].GoalPosition;
		// Rounding to three places matches the inline values. On a 1080 by 1920 screen with
		// MiddleOrCenter, for example, the slots sit above and below at y ±3.906; on 1920 by 1080
		// they sit left and right at x ±6.944.
		Assert.Equal((goalX, goalY, slot0X, slot0Y, slot1X, slot1Y),
			((float)Math.Round(goal.x, 3), (float)Math.Round(goal.y, 3), (float)Math.Round(slot0.x, 3), (float)Math.Round(slot0.y, 3), (float)Math.Round(slot1.x, 3), (float)Math.Round(slot1.y, 3)));
	}

	[Fact]
	public void Pieces_SnapAtTheirGoal_StayLooseElsewhere_AndTheLastOneFinishes()
	{
		Scene.Load("puzzle");
		Tap(Vector3.zero);
		var a1 = Piece("a1");
		var a2 = Piece("a2");
		// Dropped away from its goal, a piece stays where it was put and keeps its start scale.
		var loose = new Vector3(1.5f, -2, 0);
		Drag(a1.transform.position, loose);
		Assert.False(a1.RightPosition);
		Assert.Equal(loose.x, a1.transform.position.x, 3);
		Assert.Equal(a1.TheLocalScale * a1.StartScaleFactor, a1.transform.localScale);
		Drag(a1.transform.position, a1.GoalPosition);
		Assert.True(a1.RightPosition);
		// A single placed piece does not finish the puzzle.
		Assert.Null(Scene.Find("WellDone(Clone)"));
		// Dropped 0.2 off in both axes, it snaps exactly onto its goal, and as the last piece it
		// brings up WellDone.
		Drag(a2.transform.position, a2.GoalPosition + new Vector3(0.2f, 0.2f, 0));
		Assert.Equal(a2.GoalPosition, a2.transform.position);
		Assert.Equal("CurrentPuzzle", Scene.Find("WellDone(Clone)").transform.parent.name);
		// Applause and confetti come one frame later.
		Scene.Run("frames 1");
		Assert.NotNull(Scene.Find("Applause(Clone)"));
		Assert.NotNull(Scene.Find("Confetti(Clone)"));

		// A board piece that its atlas lacks is left out, and the puzzle finishes without it.
		Scene.Load("puzzle");
		var atlas = Handler.PieceAtlases[0];
		// Cuts the atlas JSON just before the a2 entry and closes the array and object, leaving
		// only a1. This must happen before the tap, because the load reads the atlas.
		atlas.TheJson = new TextAsset(atlas.TheJson.text.Substring(0, atlas.TheJson.text.IndexOf(",{\"pieceId\":\"a2\"")) + "]}");
		Tap(Vector3.zero);
		Assert.Null(Scene.Find("a2"));
		Drag(Piece("a1").transform.position, Piece("a1").GoalPosition);
		Assert.NotNull(Scene.Find("WellDone(Clone)"));
	}

	[Fact]
	public void BackButton_Tap_RemovesThePuzzleAndShowsTheSelectorForAnotherChoice()
	{
		Scene.Load("puzzle");
		Tap(Vector3.zero);
		Tap(Scene.Find("BackButton(Clone)").transform.position);
		// The puzzle is gone only after a frame has passed.
		Scene.Run("frames 1");
		Assert.Null(Scene.Find("CurrentPuzzle"));
		Assert.NotNull(Scene.Find("Selector"));
		// The second tile loads board B, which has four pieces.
		Step();
		Tap(Vector3.zero);
		Assert.NotNull(Scene.Find("BoardB"));
		Assert.Equal(4, Scene.Find("CurrentPuzzle").GetComponentsInChildren<ppP_PuzzlePiece>().Length);
	}

	[Fact]
	public void WriteToHandler_ItsValuesAreTheOnesThePuzzleLoadsWith()
	{
		Scene.Load("puzzle", 1920, 1080);
		var writer = Scene.Find("PuzzleSettings").GetComponent<opC_Puz_WriteToHandler>();
		// The writer and the handler hold the same arrays, not copies.
		Assert.Same(writer.Puzzles, Handler.Puzzles);
		Assert.Same(writer.PiecePrefab, Handler.PiecePrefab);
		Tap(Vector3.zero);
		// The writer's 0.6, not the handler's own 0.3, under the layout's limit of 0.66 here.
		Assert.Equal(0.6f, Piece("a1").StartScaleFactor);
	}

	[Fact]
	public void LockedTile_Tap_OpensTheGate_WrongAnswerClosesIt_RightOneShowsTheUnlockPopup()
	{
		Scene.Load("puzzle");
		// Flicked to the end so that the LockedTile is at the centre; the gate shows two frames
		// after the tap.
		Scene.Run("down 1040 300", "move 540 300", "up 40 300", "frames 60");
		Tap(Vector3.zero);
		Scene.Run("frames 2");
		Assert.NotNull(Scene.Find("ParentalGate(Clone)"));
		// Any numeric label other than 25 and 10 closes the gate.
		Click(t => int.TryParse(t, out _) && t != "25" && t != "10");
		Assert.Null(Scene.Find("ParentalGate(Clone)"));
		Tap(Vector3.zero);
		Scene.Run("frames 2");
		Click(t => t == "25" || t == "10");
		Assert.NotNull(Scene.Find("UnlockAll(Clone)"));
		// Confirming removes the popup and the LockedTile's ppP_SelectorTile, and no puzzle opens.
		Click(t => t == "Yes, I want to unlock now!");
		Assert.Null(Scene.Find("UnlockAll(Clone)"));
		Assert.Null(Scene.Find("CurrentPuzzle"));
		Assert.Null(Scene.Find("LockedTile(Clone)").GetComponent<ppP_SelectorTile>());
	}

	[Fact]
	public void Tiles_AnswerOnlyInTheSelectorsState_NotUnderTheGate()
	{
		Scene.Load("puzzle");
		Scene.Run("down 1040 300", "move 540 300", "up 40 300", "frames 60");
		Tap(Vector3.zero);
		Scene.Run("frames 2");
		// A second tap under the open gate does not open another gate.
		Tap(Vector3.zero);
		Scene.Run("frames 2");
		Assert.Single(Player.RootObjects(), r => r.name == "ParentalGate(Clone)");
		Scene.Run("down 40 300", "move 540 300", "move 1040 300", "up 1040 300", "frames 60");
		// Even back on a FreeTile, a tap loads nothing while the gate is open; once the gate
		// closes, the same tap loads the puzzle.
		Tap(Vector3.zero);
		Assert.Null(Scene.Find("CurrentPuzzle"));
		Click(t => int.TryParse(t, out _) && t != "25" && t != "10");
		Tap(Vector3.zero);
		Assert.NotNull(Scene.Find("CurrentPuzzle"));
	}
}
