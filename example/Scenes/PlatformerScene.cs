using UnityEngine;
using static SceneKit;

// The platformer test: the tile map handler, a player on a floor under a low roof, the on-screen
// gamepad, a swinging platform, a sprite tile and two objects held on the pixel grid.
public static class PlatformerScene
{
	public static void Build()
	{
		// The pixel scripts read PixelsPerUnit when they init, so the handler wakes first.
		Add<opC_TM2_TileMapHandler>(Object("TileMapHandler"));
		MainCamera(8);
		Box("Floor", new Vector3(0, -1, 0), new Vector3(24, 1, 1));
		Box("Roof", new Vector3(-6, 2, 0), new Vector3(4, 0.5f, 1));

		var player = Object("Player", null, new Vector3(0, 3, 0));
		Add<CharacterController>(player);
		Add<opC_TM2_PlatformPlayerMovement>(player, m => { m.DoLog = false; m.InitOnStart = true; });

		var pad = UiPresets.Screen("Gamepad");
		var handler = Add<opC_GPI_Handler>(pad);
		handler.ButtonLeft = PadButton("ButtonLeft", pad, new Vector2(0, 0));
		handler.ButtonRight = PadButton("ButtonRight", pad, new Vector2(0.2f, 0));
		handler.ButtonA = PadButton("ButtonA", pad, new Vector2(0.8f, 0));

		Add<opC_TM2_QuickMove>(Box("Platform", new Vector3(6, 4, 0), new Vector3(2, 0.5f, 1)), q => { q.ToPosition = new Vector3(3, 0, 0); q.Speed = 1; });

		var sprite = Object("TileSprite", Object("Tile", null, new Vector3(4, 6, 0)));
		Add<MeshRenderer>(sprite).sharedMaterial = new Material(Shader.Find("Unlit/Texture")) { mainTexture = Art("Tiles") };
		Add<opC_TM2_TextureSprite>(sprite, s =>
		{
			s.DoLog = false;
			s.InitOnStart = true;
			s.ImageSize = new Vector2(256, 256);
			s.TextureOrigin = new Vector2(32, 16);
			s.Origin = new Vector2(1, 1);
		});

		Add<opC_TM2_PixelPosition>(Box("Coin", new Vector3(1.53f, 3.47f, 0), new Vector3(0.5f, 0.5f, 0.5f)), p => { p.DoLog = false; p.InitOnStart = true; });
		var body = Box("Body", new Vector3(-2.53f, 3.47f, 0), new Vector3(0.5f, 0.5f, 0.5f));
		Add<Rigidbody>(body);
		Add<opC_TM2_PixelPositionPhysics>(body, p => { p.DoLog = false; p.InitOnStart = true; });
	}

	// A fifth of the screen's width at the bottom, from the given anchor.
	static opC_U_ButtonPressed PadButton(string name, GameObject pad, Vector2 anchor)
	{
		var go = Object(name, pad);
		Add<RectTransform>(go, rt =>
		{
			rt.anchorMin = anchor;
			rt.anchorMax = anchor + new Vector2(0.2f, 0.1f);
			rt.sizeDelta = Vector2.zero;
		});
		return Add<opC_U_ButtonPressed>(go);
	}
}
