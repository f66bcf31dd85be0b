/*
 * Shows one rectangular cell of a texture atlas on the object's renderer and sizes the object so
 * each atlas pixel covers one pixel of the tile map grid. TextureOrigin and TextureSize are in
 * pixels measured from the image's top-left corner. DrawTextureSprite turns them into a material
 * scale and offset, then sets the local scale and a local position chosen by Origin. It runs once
 * at Init, and on every Update only while ContinuouslyUpdate is set.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class opC_TM2_TextureSprite : MonoBehaviour
{
	public bool DoLog;

	public bool InitOnAwake;

	public bool InitOnStart;

	public bool ExecuteOnInit;

	private bool IsInitiated;

	public Vector2 ImageSize;

	public Vector2 TextureOrigin;

	public Vector2 TextureSize;

	public bool FillScreen;

	public Vector2 Origin;

	public bool ContinuouslyUpdate;

	public opC_TM2_TextureSprite()
	{
		DoLog = true;
		ExecuteOnInit = true;
		ImageSize = new Vector2(1024f, 1024f);
		TextureOrigin = new Vector2(0f, 0f);
		TextureSize = new Vector2(16f, 16f);
		Origin = new Vector2(0.5f, 0.5f);
	}

	public virtual void Log(string TheMessage)
	{
		if (DoLog)
		{
			Debug.Log(RuntimeServices.op_Addition("ScriptName : ", TheMessage));
		}
	}

	public virtual void Awake()
	{
		Log("Awake");
		if (InitOnAwake)
		{
			Init();
		}
	}

	public virtual void Start()
	{
		Log("Start");
		if (InitOnStart)
		{
			Init();
		}
	}

	public virtual void Init()
	{
		Log("Init");
		IsInitiated = true;
		if (ExecuteOnInit)
		{
			Execute();
		}
	}

	public virtual void Execute()
	{
		if (IsInitiated)
		{
			Log("Execute");
			DrawTextureSprite();
		}
	}

	public virtual void Update()
	{
		if (ContinuouslyUpdate)
		{
			Execute();
		}
	}

	public virtual void DrawTextureSprite()
	{
		float pixelsPerUnit = opC_TM2_Global.opC_TM2_TileMapHandlerScript.PixelsPerUnit;
		float imageHeightInUnits = ImageSize.y / pixelsPerUnit;
		Vector2 textureOffset = new Vector2(0f, 0f);
		textureOffset.x = TextureOrigin.x / ImageSize.x;
		// UV y grows upward, so the cell's bottom edge is measured from the image's bottom.
		// Example with a 1024 image and a 16 by 16 cell at (32, 48): the offset is (0.03125,
		// 0.9375) and each scale is 0.015625.
		textureOffset.y = (ImageSize.y - TextureOrigin.y - TextureSize.y) / ImageSize.y;
		Vector2 textureScale = Vector2.zero;
		textureScale.x = TextureSize.x / ImageSize.x;
		textureScale.y = TextureSize.y / ImageSize.y;
		// Renderer.material gives this renderer its own material instance, so objects that share
		// the original material keep their tiling.
		GetComponent<Renderer>().material.mainTextureScale = textureScale;
		GetComponent<Renderer>().material.SetTextureOffset("_MainTex", textureOffset);
		// World size equals pixel size divided by pixels per unit: the share of the image's width
		// or height times that side in units. At 16 pixels per unit, 16/1024 times 1024/16 gives
		// 1 unit.
		Vector3 spriteScale = new Vector3(textureScale.x * ImageSize.x / ImageSize.y, textureScale.y, 1f) * imageHeightInUnits;
		base.transform.localScale = spriteScale;
		// This overwrites localPosition. For a 1 by 1 sprite, Origin (0, 0) gives (-0.5, 0.5),
		// (0.5, 0.5) gives zero, and (1, 1) gives (0.5, -0.5).
		base.transform.localPosition = new Vector3(spriteScale.x * Origin.x - spriteScale.x * 0.5f, -spriteScale.y * Origin.y + spriteScale.y * 0.5f, 0f);
	}

	public virtual void Main()
	{
	}
}
