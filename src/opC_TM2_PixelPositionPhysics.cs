/*
 * Moves a Rigidbody toward a pixel-snapped target instead of setting its transform, so the body
 * stays under physics control. Init runs from Awake or Start as the flags choose, and it can seed
 * PixelPosition from the world position times the tile map handler's PixelsPerUnit. On each
 * FixedUpdate, Execute snaps PixelPosition by the chosen rule and divides it by PixelsPerUnit to
 * get a world target. It then applies a velocity change toward that target. Execute returns early
 * until Init has run.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class opC_TM2_PixelPositionPhysics : MonoBehaviour
{
	public bool DoLog;

	public bool InitOnAwake;

	public bool InitOnStart;

	public bool ExecuteOnInit;

	private bool IsInitiated;

	public Vector2 PixelPosition;

	public ENUM_TM2_ProcessFloat ProcessPixelPosition;

	public bool ConvertInitPixelPosition;

	public opC_TM2_PixelPositionPhysics()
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
			Debug.Log(RuntimeServices.op_Addition("opC_TM2_PixelPositionPhysics : ", TheMessage));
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
		// Example: target (2, 0), body at (1, 0, 0) moving at (0.5, 0, 0). The change is (1, 0, 0)
		// minus (0.5, 0, 0), so the new velocity is (1, 0, 0), equal to the offset. Any z velocity
		// is cancelled, because the target keeps the body's z.
		float x = snappedPosition.x / pixelsPerUnit;
		float y = snappedPosition.y / pixelsPerUnit;
		// The force is a velocity change that replaces the body's velocity with the remaining
		// offset, so the body closes the gap without passing it. A Rigidbody must be on the same
		// object.
		Rigidbody rigidbody = (Rigidbody)GetComponent(typeof(Rigidbody));
		rigidbody.AddForce(new Vector3(x, y, position.z) - position - rigidbody.velocity, ForceMode.VelocityChange);
	}

	/// <summary>
	/// Runs at the physics rate, so the velocity change is applied once per physics step.
	/// </summary>
	public virtual void FixedUpdate()
	{
		Execute();
	}

	public virtual void Main()
	{
	}
}
