/*
 * Sizes the sibling FillScreen to 80 percent of the screen height left between a top and a bottom
 * UI container, both found by name, then re-runs its Init. ExecuteOnInit isn't set in the
 * constructor, so it defaults to false and Init does nothing until the flag is enabled.
 */
using System;
using UnityEngine;
		[Serializable()]
		public class SetEggPixelSize : MonoBehaviour 
		{
			public bool InitOnAwake;
			public bool InitOnStart;
			public bool ExecuteOnInit;
		    public string TopContainerName;
		    public string BottomContainerName;
		    public SetEggPixelSize()
			{
				TopContainerName = "ppSE_UiInvisibleContainerTop(Clone)0";
				BottomContainerName = "ppSE_UiInvisibleContainerBottom(Clone)14";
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
		
				// Both containers must already exist; a failed lookup makes the GetComponent call
				// throw.
				GameObject TopGameObject = GameObject.Find(TopContainerName);	
				RectTransform TopRectTransform = TopGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
				Rect TopRect = TopRectTransform.rect;
						
				GameObject BottomGameObject = GameObject.Find(BottomContainerName);	
				RectTransform BottomRectTransform = BottomGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
				Rect BottomRect = BottomRectTransform.rect;
		
				FillScreen TheFillScreen  = this.GetComponent(typeof(FillScreen)) as FillScreen;
		
				// E.g. a 1920 high screen with 200 and 300 high bars leaves 1420, which the next
				// line's 0.8 turns into 1136. Each step truncates to int.
				TheFillScreen.TargetPointWidth = (int)(Screen.height - TopRect.height - BottomRect.height);
		
				TheFillScreen.TargetPointWidth = (int)(TheFillScreen.TargetPointWidth * 0.8f);
		
				TheFillScreen.Init();
			}
		}
