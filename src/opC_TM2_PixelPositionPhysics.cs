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
		// Seeds PixelPosition from the current world position so the body is not pulled away on
		// the first step.
		int pixelsPerUnit = global::opC_TM2_Global.opC_TM2_TileMapHandlerScript.PixelsPerUnit;
		if (ConvertInitPixelPosition)
		{
			PixelPosition.x = base.transform.position.x * (float)pixelsPerUnit;
			PixelPosition.y = base.transform.position.y * (float)pixelsPerUnit;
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
		int pixelsPerUnit = global::opC_TM2_Global.opC_TM2_TileMapHandlerScript.PixelsPerUnit;
		Vector3 position = base.transform.position;
		Vector3 val = PixelPosition;
		switch (ProcessPixelPosition)
		{
		case ENUM_TM2_ProcessFloat.Original:
			break;
		case ENUM_TM2_ProcessFloat.Round:
			val.x = Mathf.Round(val.x);
			val.y = Mathf.Round(val.y);
			break;
		case ENUM_TM2_ProcessFloat.Ceil:
			val.x = Mathf.Ceil(val.x);
			val.y = Mathf.Ceil(val.y);
			break;
		case ENUM_TM2_ProcessFloat.Floor:
			val.x = Mathf.Floor(val.x);
			val.y = Mathf.Floor(val.y);
			break;
		}
		// The target is computed exactly as in the direct version, but the body is pushed toward
		// it instead of placed there.
		float x = val.x / ((float)pixelsPerUnit * 1f);
		float y = val.y / ((float)pixelsPerUnit * 1f);
		// The force is a velocity change that replaces the body's velocity with the remaining
		// offset, so the body closes the gap without passing it. A Rigidbody must be on the same
		// object.
		Rigidbody rigidbody = (Rigidbody)((Component)this).GetComponent(typeof(Rigidbody));
		rigidbody.AddForce(new Vector3(x, y, position.z) - position - rigidbody.velocity, ForceMode.VelocityChange);
	}

	/// <summary>
	/// Runs on the physics step because it drives the Rigidbody.
	/// </summary>
	public virtual void FixedUpdate()
	{
		Execute();
	}

	public virtual void Main()
	{
	}
}
