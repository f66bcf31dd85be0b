/*
 * Fixes the order of two sibling components: Execute initialises SetEggPixelSize first and
 * AnimateLocalscale_v2 second. Init runs from Awake or Start according to the flags.
 * SetEggPixelSize only scales when its own ExecuteOnInit is enabled.
 */
using System;
using UnityEngine;
		[Serializable()]
		public class Toy2dScriptOrder : MonoBehaviour 
		{
			public bool InitOnAwake;
			public bool InitOnStart;
			public bool ExecuteOnInit;

		    public Toy2dScriptOrder()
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

				SetEggPixelSize TheScaler  = this.GetComponent(typeof(SetEggPixelSize)) as SetEggPixelSize;
				TheScaler.Init();

				AnimateLocalscale_v2 TheAnimator  = this.GetComponent(typeof(AnimateLocalscale_v2)) as AnimateLocalscale_v2;
				TheAnimator.Init();
			}
		}
