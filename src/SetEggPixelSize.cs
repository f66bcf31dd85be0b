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
		
				GameObject TopGameObject = GameObject.Find(TopContainerName) as GameObject;	
				RectTransform TopRectTransform = TopGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
				Rect TopRect = TopRectTransform.rect;
						
				GameObject BottomGameObject = GameObject.Find(BottomContainerName) as GameObject;	
				RectTransform BottomRectTransform = BottomGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
				Rect BottomRect = BottomRectTransform.rect;
		
				FillScreen TheFork  = this.GetComponent(typeof(FillScreen)) as FillScreen;
		
				TheFork.TargetPointWidth = (int)(Screen.height - TopRect.height - BottomRect.height);
		
				TheFork.TargetPointWidth = (int)(TheFork.TargetPointWidth * 0.8f);
		
				TheFork.Init();
			}
		}
