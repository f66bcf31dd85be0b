using System.Globalization;
using System.Linq;
using UnityEngine;
using static SceneKit;

// The puzzle game: the scrolling selector with free and locked tiles, the puzzle handler with two
// boards, their piece atlases, images and backgrounds, the back button, the finish object, and the
// parental gate and unlock popup behind the locked tiles.
public static class PuzzleScene
{
	public static void Build()
	{
		var camera = MainCamera();
		Add<opC_To2_Handler>(Object("TouchHandler"));
		UiPresets.Handler();
		GameObject.Find("Globals").GetComponent<StateHandler>().UiState = "Selector";
		Add<opC_Sel_Handler>(Object("SelectorHandler"));

		// The finish helpers on the handler: a message and a broadcast, each answered by a spawn.
		var cheers = Object("Cheers");
		Add<opC_H_InstantiateDestroy>(cheers, d => { d.TriggerIds = new[] { "Applause" }; d.GameObjectsToInstantiate = new[] { Player.Prefab("Applause") }; });
		Add<opC_H_InstantiateDestroy>(cheers, d => { d.TriggerIds = new[] { "Confetti" }; d.GameObjectsToInstantiate = new[] { Player.Prefab("Confetti") }; });
		var handler = Object("PuzzleHandler");
		Add<opC_Puz_Handler>(handler, h =>
		{
			h.InitOnAwake = false;
			h.TheOrtographicCamera = camera;
			h.PuzzleParentGameObject = Object("Puzzles");
			h.CurrentPuzzlePrefab = Player.Prefab("Puzzle");
		});
		Add<opC_H_SendMessageTriggerId>(handler, s => { s.ExecuteOnInit = false; s.TriggerId = "Applause"; s.SendMessageToGameObjects = new[] { cheers }; });
		Add<opC_H_BroadCastTriggerId>(handler, b => { b.ExecuteOnInit = false; b.TriggerId = "Confetti"; b.BroadcastToGameObjects = new[] { cheers }; });

		// The puzzles, written into the handler before it loads one.
		var boardA = Json("BoardA", 1024, 1024, ("a1", 0, 0, 512, 1024), ("a2", 512, 0, 512, 1024));
		var boardB = Json("BoardB", 1024, 1024, ("b1", 0, 0, 512, 512), ("b2", 512, 0, 512, 512), ("b3", 0, 512, 512, 512), ("b4", 512, 512, 512, 512));
		var atlasA = Json("AtlasA", 1024, 512, ("a1", 0, 0, 256, 512), ("a2", 256, 0, 256, 512));
		var atlasB = Json("AtlasB", 512, 512, ("b1", 0, 0, 256, 256), ("b2", 256, 0, 256, 256), ("b3", 0, 256, 256, 256), ("b4", 256, 256, 256, 256));
		var piece = PrefabBox("Piece");
		Add<ppP_PuzzlePiece>(piece);
		var background = Player.Prefab("Background");
		background.AddComponent<MeshRenderer>();
		Add<opC_Puz_WriteToHandler>(Object("PuzzleSettings"), w =>
		{
			w.BackButtonPrefab = BackButton();
			w.InstantiateOnFinish = Player.Prefab("WellDone");
			w.BackgroundPrefab = background;
			w.PiecePrefab = piece;
			w.Images = new Texture[] { Art("Meadow"), Art("Harbour") };
			w.Boards = new[] { Sheet(boardA, Art("BoardAAlpha")), Sheet(boardB, Art("BoardBAlpha")) };
			w.Backgrounds = new Texture[] { Art("Sky"), Art("Sea") };
			w.PieceAtlases = new[] { Sheet(atlasA, Art("AtlasAAlpha")), Sheet(atlasB, Art("AtlasBAlpha")) };
			w.Puzzles = new[]
			{
				Puzzle(0, 0, 0, ENUM_opC_Puz_PuzzlePosition.MiddleOrCenter),
				Puzzle(1, 1, 1, ENUM_opC_Puz_PuzzlePosition.LeftOrTop),
				Puzzle(1, 0, 0, ENUM_opC_Puz_PuzzlePosition.RightOrBottom),
				Puzzle(0, 1, 1, ENUM_opC_Puz_PuzzlePosition.MiddleOrCenter),
			};
		});

		// The tiles answer in the selector's state only, not under the gate or the unlock popup.
		var freeTile = TapBox("FreeTile", "Choose");
		freeTile.GetComponent<opC_To2_TapCollider>().ActiveOnUiStates = new[] { "Selector" };
		Add<ppP_SelectorTile>(freeTile, t => t.TriggerIds = new[] { "Choose" });
		var lockedTile = TapBox("LockedTile", "Locked");
		lockedTile.GetComponent<opC_To2_TapCollider>().ActiveOnUiStates = new[] { "Selector" };
		Add<opC_H_InstantiateDestroy>(lockedTile, d => { d.TriggerIds = new[] { "Locked" }; d.GameObjectsToInstantiate = new[] { ParentalGate() }; });
		Add<ScrollableSelector>(Object("Selector"), s =>
		{
			s.FreePuzzlesCount = 3;
			s.TheTileGameObject = freeTile;
			s.TheLockedTileGameObject = lockedTile;
			s.SelectorTileAlpha = Art("TileAlpha");
		});
	}

	// A board or atlas JSON: the image size and each piece's rectangle, its centre worked out.
	static string Json(string name, float width, float height, params (string id, float left, float top, float width, float height)[] pieces)
	{
		string F(float v) => v.ToString(CultureInfo.InvariantCulture);
		var entries = pieces.Select(p => "{\"pieceId\":\"" + p.id + "\",\"piecePosition\":{\"left\":" + F(p.left) + ",\"top\":" + F(p.top)
			+ ",\"width\":" + F(p.width) + ",\"height\":" + F(p.height)
			+ ",\"center\":{\"x\":" + F(p.left + p.width / 2) + ",\"y\":" + F(p.top + p.height / 2) + "}}}");
		return "{\"STRING_name\":\"" + name + "\",\"VECTOR2_imageSize\":{\"x\":" + F(width) + ",\"y\":" + F(height) + "},\"pieces\":[" + string.Join(",", entries) + "]}";
	}

	static CLASS_Puz_AlphaAndCordinates Sheet(string json, Texture alpha) => new CLASS_Puz_AlphaAndCordinates { TheJson = new TextAsset(json), TheAlpha = alpha };

	static CLASS_ImageAndBoardIndexs Puzzle(int image, int board, int background, ENUM_opC_Puz_PuzzlePosition position)
		=> new CLASS_ImageAndBoardIndexs { ImageIndex = image, BoardIndex = board, BackgroundIndex = background, PuzzlePosition = position };

	// A unit box prefab with a collider and a renderer.
	static GameObject PrefabBox(string name)
	{
		var go = Player.Prefab(name);
		go.AddComponent<BoxCollider>();
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
		return go;
	}

	// A box whose tap sends the trigger id to itself (the copy, once instantiated).
	static GameObject TapBox(string name, string triggerId)
	{
		var go = PrefabBox(name);
		Add<opC_To2_TapCollider>(go);
		Add<opC_H_SendMessageTriggerId>(go, s => { s.ExecuteOnInit = false; s.TriggerId = triggerId; s.SendMessageToGameObjects = new[] { go }; });
		return go;
	}

	// The back button, at the board's top left corner in front of the pieces; its tap spawns the exit.
	static GameObject BackButton()
	{
		var exit = Player.Prefab("ExitPuzzle");
		Add<ppP_ExitPuzzle>(exit);
		var back = TapBox("BackButton", "Back");
		back.transform.position = new Vector3(-2.4f, 2.4f, -9);
		back.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
		Add<opC_H_InstantiateDestroy>(back, d => { d.TriggerIds = new[] { "Back" }; d.GameObjectsToInstantiate = new[] { exit }; });
		return back;
	}

	// A view that a spawned Closer (handed the view root by the button) removes.
	static GameObject ClosableView(string name)
	{
		var view = UiPresets.View(name, name);
		Add<opC_H_InstantiateDestroy>(view, d => { d.TriggerIds = new[] { "Close" }; d.GameObjectsToDestroy = new[] { view }; });
		return view;
	}

	// The parental gate: the right answer opens the unlock popup over it, a wrong one closes it. No
	// purchase exists, so the popup's buttons only close it.
	static GameObject ParentalGate()
	{
		var closer = Player.Prefab("Closer");
		Add<opC_H_SendMessageTriggerId>(closer, s => { s.DoAddFromUiHandler = true; s.TriggerId = "Close"; });
		Add<UiInstantiateDelay>(closer);
		var unlock = ClosableView("UnlockAll");
		Add<ppP_UnlockAllPopupAndroid>(unlock, p => { p.AcceptGameObject = closer; p.CloseGameObject = closer; });
		var gate = ClosableView("ParentalGate");
		Add<ppP_ParentalGate>(gate, g => { g.RightAnswerGameObject = unlock; g.WrongAnswerGameObject = closer; });
		return gate;
	}
}
