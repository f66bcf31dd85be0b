/*
 * Sets the sibling FillScreen's TargetPointWidth to the larger screen side times the square root
 * of two, then re-runs its Init, by default on Start.
 */
using System;
using UnityEngine;
using System.Linq;
		[Serializable()]
		public class FillScreenRadial : MonoBehaviour 
		{
			public bool InitOnAwake;
			public bool InitOnStart;
			public bool ExecuteOnInit;

		    public FillScreenRadial()
			{
				InitOnStart = true;
				ExecuteOnInit = true;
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
				if (ExecuteOnInit)
					Execute();
			}
			public virtual void Execute () 
			{
				var largerScreenDimension = Mathf.Max(Screen.height,Screen.width);
				// The distance from the origin to (1,1,0) is √2 ≈ 1.414, so a 1920x1080 screen
				// gives 1920 * 1.414 ≈ 2715 pixels, truncated by the int cast below.
				var distanceBetweenCenterAndCorner = Vector3.Distance(new Vector3(1, 1, 0), new Vector3(0, 0, 0));
        		var widthHypotenuse = largerScreenDimension * distanceBetweenCenterAndCorner;

				// A FillScreen must sit on the same GameObject; otherwise the cast yields null and
				// the next line throws.
				FillScreen TheFillScreen  = this.GetComponent(typeof(FillScreen)) as FillScreen;
				TheFillScreen.TargetPointWidth = (int)widthHypotenuse;
				TheFillScreen.Init();
			
			}

		}
