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
			
			public virtual float solveBX () 
			{
				float b;
			
				float distance = DistanceFromCamera;

				float fovY = CameraToUse.GetComponent<Camera>().fieldOfView;
		
				float theta = (fovY / 2) * Mathf.PI / 180;
				float oppY = Mathf.Tan(theta) * distance;
		
				float fovX = ScreenWidth / ScreenHeight;
		
				b = oppY * fovX * 2;
				return b;
			}

			public virtual void ScaleToPointPerfect()
			{
		
				DistanceFromCamera = Vector3.Distance(GameObjectToScale.transform.position, CameraToUse.transform.position);
				
				float zeCorrectionRatio = ((float)TargetPointWidth / ScreenWidth);
				
				Debug.Log(zeCorrectionRatio);
				
				float TargetInWorldUnitWidth = solveBX() * zeCorrectionRatio;
				
				float val = TargetInWorldUnitWidth;
				Vector3 scale = GameObjectToScale.transform.localScale;
				scale.x = val;
				GameObjectToScale.transform.localScale = scale;
				val = TargetInWorldUnitWidth;
				scale = GameObjectToScale.transform.localScale;
				scale.y = val;
				GameObjectToScale.transform.localScale = scale;
				val = TargetInWorldUnitWidth;
				scale = GameObjectToScale.transform.localScale;
				scale.z = val;
				GameObjectToScale.transform.localScale = scale;
			
			}
		
		}
