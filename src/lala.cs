/*
 * Carries the usual Awake/Start/Init/Execute flag chain, but Execute is empty, so enabling either
 * init flag runs only the checks.
 */
using System;
using UnityEngine;
		[Serializable()]
		public class lala : MonoBehaviour 
		{
			public bool InitOnAwake;
			public bool InitOnStart;
			public bool ExecuteOnInit;

		    public lala()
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
				
			}
		}
