/*
 * On Start, sets the target's world rotation to the camera's rotation plus AddEulerAngles,
 * defaulting the target to this object and the camera to Camera.main. It runs once, so later
 * camera turns aren't followed.
 */
using System;
using UnityEngine;
		[Serializable()]
		public class ChangeCameraMatrixTo2d : MonoBehaviour 
		{
		    public Camera CameraToUse;
		    public GameObject GameObjectToScale;
		    public Vector3 AddEulerAngles;
		    
		    public virtual void Start () 
			{
				if (!GameObjectToScale)
					GameObjectToScale = gameObject;
					
				if (!CameraToUse)
					CameraToUse = Camera.main;

				AimAtCamera();
			}

			public virtual void AimAtCamera () 
			{

				GameObjectToScale.transform.eulerAngles = CameraToUse.transform.eulerAngles + AddEulerAngles;
		
			}
		
		}
