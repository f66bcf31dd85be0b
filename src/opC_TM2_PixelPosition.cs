/*
 * Keeps the object's transform on the pixel grid of the tile map. Init runs from Awake or Start as
 * the flags choose, and it can seed PixelPosition from the world position times the handler's
 * PixelsPerUnit. On every Update, Execute snaps PixelPosition by the chosen rule, divides it by
 * PixelsPerUnit and writes x and y, keeping z. Execute does nothing before Init. After that,
 * PixelPosition decides where the object sits, because the transform is overwritten each frame.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class opC_TM2_PixelPosition : MonoBehaviour
{
	public bool DoLog;

	public bool InitOnAwake;

	public bool InitOnStart;

	public bool ExecuteOnInit;

	private bool IsInitiated;

	public Vector2 PixelPosition;

	public ENUM_TM2_ProcessFloat ProcessPixelPosition;

	public bool ConvertInitPixelPosition;

	public opC_TM2_PixelPosition()
	{
		DoLog = true;
		ExecuteOnInit = true;
		ProcessPixelPosition = ENUM_TM2_ProcessFloat.Round;
		ConvertInitPixelPosition = true;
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
		// The tile map handler must exist by Init. Both methods read PixelsPerUnit afresh, so a
		// change to it takes effect on the next Execute.
		int pixelsPerUnit = opC_TM2_Global.opC_TM2_TileMapHandlerScript.PixelsPerUnit;
		if (ConvertInitPixelPosition)
		{
			PixelPosition.x = base.transform.position.x * pixelsPerUnit;
			PixelPosition.y = base.transform.position.y * pixelsPerUnit;
		}
		if (ExecuteOnInit)
		{
			Execute();
		}
	}

	public virtual void Execute()
	{
		if (!IsInitiated)
		{
			return;
		}
		Log("Execute");
		int pixelsPerUnit = opC_TM2_Global.opC_TM2_TileMapHandlerScript.PixelsPerUnit;
		Vector3 position = base.transform.position;
		// Example at 16 pixels per unit with Round: PixelPosition (33.6, 8.2) snaps to (34, 8) and
		// lands at world (2.125, 0.5).
		Vector3 snappedPosition = PixelPosition;
		switch (ProcessPixelPosition)
		{
		case ENUM_TM2_ProcessFloat.Original:
			break;
		case ENUM_TM2_ProcessFloat.Round:
			snappedPosition.x = Mathf.Round(snappedPosition.x);
			snappedPosition.y = Mathf.Round(snappedPosition.y);
			break;
		case ENUM_TM2_ProcessFloat.Ceil:
			snappedPosition.x = Mathf.Ceil(snappedPosition.x);
			snappedPosition.y = Mathf.Ceil(snappedPosition.y);
			break;
		case ENUM_TM2_ProcessFloat.Floor:
			snappedPosition.x = Mathf.Floor(snappedPosition.x);
			snappedPosition.y = Mathf.Floor(snappedPosition.y);
			break;
		}
		float x = snappedPosition.x / pixelsPerUnit;
		float y = snappedPosition.y / pixelsPerUnit;
		base.transform.position = new Vector3(x, y, position.z);
	}

	public virtual void Update()
	{
		Execute();
	}

	public virtual void Main()
	{
	}
}
