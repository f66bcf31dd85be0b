/*
 * Scales an object uniformly so that, at its current distance from a perspective camera, it spans
 * TargetPointWidth screen pixels. Init caches the screen size and fills in a default target and
 * camera before Execute runs. Execute measures the distance, solveBX turns it into the visible
 * world width, and that width times the pixel fraction becomes the scale. Sibling scripts set
 * TargetPointWidth and then call Init.
 */
using System;
using UnityEngine;
		[Serializable()]
		public class FillScreen : MonoBehaviour 
		{
			public bool InitOnAwake;
			public bool InitOnStart;
			public bool ExecuteOnInit;
		    public Camera CameraToUse;
		    public GameObject GameObjectToScale;
		    public int TargetPointWidth;
		    /// <summary>
		    /// Written by ScaleToPointPerfect just before solveBX reads it.
		    /// </summary>
		    private float DistanceFromCamera;
		    private float ScreenWidth;
		    private float ScreenHeight;

		    public FillScreen()
			{
				ExecuteOnInit = true;
				TargetPointWidth = 64;
			}
		    public virtual void Awake()
		    {
		        if (InitOnAwake)
		            Init();
		    }
		    public virtual void Start()
		    {
		        if (InitOnStart)
		            Init();
		    }
			public virtual void Init () 
			{
				
				ScreenWidth = Screen.width;
				ScreenHeight = Screen.height;
				
				if (!GameObjectToScale)
					GameObjectToScale = gameObject;
					
				if (!CameraToUse)
					CameraToUse = Camera.main;

				if (ExecuteOnInit)
					Execute();
			}
			
			public virtual void Execute () 
			{
				ScaleToPointPerfect();

			}
			
			/// <summary>
			/// Visible world width at DistanceFromCamera. Half the vertical field of view, in
			/// radians, gives the half-height tan(theta) * distance; the aspect ratio widens it and
			/// doubling gives the full width. Example: a 60 degree FOV, distance 10 and a 1920x1080
			/// screen give 5.77 * 1.78 * 2 ≈ 20.5 units.
			/// </summary>
			public virtual float solveBX () 
			{
				float distance = DistanceFromCamera;

				float fovY = CameraToUse.fieldOfView;
		
				float theta = (fovY / 2) * Mathf.PI / 180;
				float oppY = Mathf.Tan(theta) * distance;
		
				float fovX = ScreenWidth / ScreenHeight;
		
				return oppY * fovX * 2;
			}

			public virtual void ScaleToPointPerfect()
			{
		
				DistanceFromCamera = Vector3.Distance(GameObjectToScale.transform.position, CameraToUse.transform.position);
				
				// Fraction of the screen width to cover, e.g. 64 / 1280 = 0.05. It exceeds 1 when
				// the target is wider than the screen.
				float CorrectionRatio = (TargetPointWidth / ScreenWidth);
				
				Debug.Log(CorrectionRatio);
				
				float TargetInWorldUnitWidth = solveBX() * CorrectionRatio;
				
				// The same value goes to x, y and z, so any earlier non-uniform scale is replaced.
				Vector3 scale = GameObjectToScale.transform.localScale;
				scale.x = TargetInWorldUnitWidth;
				GameObjectToScale.transform.localScale = scale;
				scale = GameObjectToScale.transform.localScale;
				scale.y = TargetInWorldUnitWidth;
				GameObjectToScale.transform.localScale = scale;
				scale = GameObjectToScale.transform.localScale;
				scale.z = TargetInWorldUnitWidth;
				GameObjectToScale.transform.localScale = scale;
			
			}
		
		}
