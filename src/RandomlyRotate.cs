/*
 * Spins the object by adding RotateAxis degrees to its local Euler angles once per frame, starting
 * from the rotation captured in Start.
 */
using System;
using UnityEngine;
		[Serializable()]
		public class RandomlyRotate : MonoBehaviour 
		{
			public Vector3 RotateAxis;
			private Vector3 TheEulerAngles;
		    public virtual void Start () 
			{
				Init();
				DoRotate();
			}
		    public virtual void Update () 
			{
				DoRotate();
			}
		    public virtual void Init () 
			{
		
				TheEulerAngles = transform.localEulerAngles;
			}
			
			public virtual void DoRotate () 
			{
				// The step is applied per frame and not scaled by time, so the speed follows the
				// frame rate.
				TheEulerAngles = TheEulerAngles + RotateAxis;

				transform.localEulerAngles = TheEulerAngles;
			}
		}
