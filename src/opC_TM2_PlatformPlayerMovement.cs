/*
 * Drives a CharacterController as a side-view platform body, with its own velocity measured in
 * units per physics step. After Init, each FixedUpdate runs these steps in order. Move adds input
 * acceleration, grip and gravity. CollideFloor resets or bounces the vertical speed on landing,
 * and Jump may set an upward speed. Draw hands the velocity to CharacterController.Move, and z is
 * then pinned to the start depth. AirTime counts the steps since the body was last grounded and
 * controls both bouncing and jumping. A ceiling hit during Move stops upward speed.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class opC_TM2_PlatformPlayerMovement : MonoBehaviour
{
	public bool DoLog;

	public bool InitOnAwake;

	public bool InitOnStart;

	public bool ExecuteOnInit;

	private bool IsInitiated;

	private CharacterController TheCharacterController;

	private Vector2 TheVelocity;

	public float HorizontalAcceleration;

	public float TheGrip;

	public float TheGravity;

	public float JumpHeight;

	private int AirTime;

	private int WillBounceOver;

	public float BounceFactor;

	private Vector3 StartPosition;

	public opC_TM2_PlatformPlayerMovement()
	{
		DoLog = true;
		ExecuteOnInit = true;
		HorizontalAcceleration = 0.035f;
		TheGrip = 0.8f;
		TheGravity = 0.01f;
		JumpHeight = 0.1f;
		WillBounceOver = 10;
		BounceFactor = 0.2f;
	}

	public virtual void Log(string TheMessage)
	{
		if (DoLog)
		{
			Debug.Log(RuntimeServices.op_Addition("opC_TM2_PlatformPlayerMovement : ", TheMessage));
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
		StartPosition = base.transform.position;
		TheCharacterController = (CharacterController)GetComponent(typeof(CharacterController));
		if (ExecuteOnInit)
		{
			Execute();
		}
	}

	public virtual void Execute()
	{
		if (IsInitiated)
		{
			Move();
			CollideFloor();
			Jump();
			Draw();
			SetZAxisToOriginal();
		}
	}

	public virtual void SetZAxisToOriginal()
	{
		Vector3 position = base.transform.position;
		position.z = StartPosition.z;
		base.transform.position = position;
	}

	public virtual void FixedUpdate()
	{
		Execute();
	}

	public virtual void Move()
	{
		// Draw passes the velocity to Move unscaled, so it is per step. With the default grip of
		// 0.8 and acceleration of 0.035, a held input of 1 settles at 0.035 times 0.8 divided by
		// 0.2, which is 0.14 per step.
		TheVelocity.x += opC_GPI_Global.RawInputHorizontal * HorizontalAcceleration;
		TheVelocity.x *= TheGrip;
		TheVelocity.y -= TheGravity;
		AirTime++;
	}

	public virtual void CollideFloor()
	{
		// isGrounded reflects the previous Move call, which happened in the last physics step.
		if (TheCharacterController.isGrounded)
		{
			// Example with a factor of 0.2: landing at -0.3 per step after a long fall comes back
			// up at 0.06. A short fall instead keeps a downward speed of one gravity step.
			if (AirTime > WillBounceOver)
			{
				Log(RuntimeServices.op_Addition(AirTime, string.Empty));
				TheVelocity.y = Mathf.Abs(TheVelocity.y) * BounceFactor;
			}
			else
			{
				TheVelocity.y = -TheGravity;
			}
			AirTime = 0;
		}
	}

	public virtual void Jump()
	{
		// A jump is allowed while AirTime is under 17. Setting it to 17 blocks another jump until
		// the next landing. Because 17 is above the default WillBounceOver of 10, every landing
		// after a jump bounces.
		if (opC_GPI_Global.RawInputButtonOne != 0 && AirTime < 17)
		{
			TheVelocity.y = JumpHeight;
			AirTime = 17;
		}
	}

	/// <summary>
	/// Only hits whose move direction points mostly upward, with y above 0.5, stop the rise.
	/// </summary>
	public virtual void HitCeiling(ControllerColliderHit hit)
	{
		float y = hit.moveDirection.y;
		if (y > 0.5f)
		{
			TheVelocity.y = 0f;
		}
	}

	public virtual void Draw()
	{
		TheCharacterController.Move(TheVelocity);
	}

	public virtual void OnControllerColliderHit(ControllerColliderHit hit)
	{
		HitCeiling(hit);
	}

	public virtual void Main()
	{
	}
}
