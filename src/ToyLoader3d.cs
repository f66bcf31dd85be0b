/*
 * Initialises the sibling SetEggPixelSize and then the sibling InstantiateInsideBoundingBox, in
 * that order. Each callee still applies its own checks before doing anything: ExecuteOnInit, plus
 * the parent lookup for the spawner. A missing component makes its call throw.
 */
using System;
using UnityEngine;
		[Serializable()]
		public class ToyLoader3d : MonoBehaviour 
		{
			public bool InitOnAwake;
			public bool InitOnStart;
			public bool ExecuteOnInit;

		    public ToyLoader3d()
			{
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
				SetEggPixelSize TheResizer  = this.GetComponent(typeof(SetEggPixelSize)) as SetEggPixelSize;
				TheResizer.Init();
				
				InstantiateInsideBoundingBox TheScaler  = this.GetComponent(typeof(InstantiateInsideBoundingBox)) as InstantiateInsideBoundingBox;
				TheScaler.Init();
			}
		}
