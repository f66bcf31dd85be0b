/*
 * Swings the object between its position at Init and that position plus ToPosition, on every
 * Update. Mathf.PingPong of Time.time times Speed runs from 0 to 1 and back, so at the default
 * Speed of 0.1 a round trip takes 20 seconds.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class opC_TM2_QuickMove : MonoBehaviour
{
	public bool DoLog;

	public bool InitOnAwake;

	public bool InitOnStart;

	public bool ExecuteOnInit;

	private bool IsInitiated;

	private Vector3 OriginalPosition;

	public Vector3 ToPosition;

	public float Speed;

	public opC_TM2_QuickMove()
	{
		InitOnAwake = true;
		ExecuteOnInit = true;
		OriginalPosition = new Vector3(2f, 0f, 0f);
		ToPosition = new Vector3(2f, 0f, 0f);
		Speed = 0.1f;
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
		// Captured once, so any later change to the transform from elsewhere is overwritten on the
		// next frame.
		OriginalPosition = base.transform.position;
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
			base.transform.position = OriginalPosition + ToPosition * Mathf.PingPong(Time.time * Speed, 1f);
		}
	}

	public virtual void Update()
	{
		Execute();
	}

	public virtual void Main()
	{
	}
}
