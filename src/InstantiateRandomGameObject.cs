/*
 * Spawns one randomly chosen prefab inside a wrapper named GameObjectRoot and parents the wrapper.
 * The wrapper is a clone of GameObjectRoot when that is set, or a new empty object otherwise. Init
 * picks the parent by name, then by ParentGameObjectIsMe, and skips Execute when no parent
 * results.
 */
using System;
using UnityEngine;
		[Serializable()]
		public class InstantiateRandomGameObject : MonoBehaviour 
		{
			public bool InitOnAwake;
			public bool InitOnStart;
			public bool ExecuteOnInit;
		    public GameObject GameObjectRoot;
		    public GameObject[] GameObjectsToInstantiate;
		    public bool InstantiateOneRandomly;
		    public string ParentGameObjectName;
		    public bool ParentGameObjectIsMe;
		    public GameObject TheParentGameObject;

		    public InstantiateRandomGameObject()
			{
				ExecuteOnInit = true;
				InstantiateOneRandomly = true;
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
				if (!String.IsNullOrEmpty(ParentGameObjectName))
                    TheParentGameObject = GameObject.Find(ParentGameObjectName);
				
				// Checked after the name lookup, so this flag wins over ParentGameObjectName.
				if (ParentGameObjectIsMe)
					TheParentGameObject = gameObject;
				
				if (!TheParentGameObject)
					return;

				if (ExecuteOnInit)
					Execute();
			}
			public virtual void Execute () 
			{
				if (InstantiateOneRandomly)
				{
					// The upper bound is exclusive. An empty array gives index 0, and the indexing
					// below then throws.
					var TheRandomInt = UnityEngine.Random.Range(0,GameObjectsToInstantiate.Length);
		
					GameObject TheRootGameObject = null;
					if (GameObjectRoot)
						TheRootGameObject = GameObject.Instantiate(GameObjectRoot) as GameObject;
					else
						TheRootGameObject = new GameObject();
					
					TheRootGameObject.name = "GameObjectRoot";
					
					Vector3 pos = GameObjectsToInstantiate[TheRandomInt].transform.position;
					Quaternion  rot = GameObjectsToInstantiate[TheRandomInt].transform.rotation;
					GameObject TheGameObject = Instantiate(GameObjectsToInstantiate[TheRandomInt], pos, rot) as GameObject;
		
					// With false, the prefab's world position and rotation values become local
					// ones, offset from the wrapper.
					TheGameObject.transform.SetParent(TheRootGameObject.transform,false);
					
					// With true, the wrapper keeps its world pose under the new parent.
					TheRootGameObject.transform.SetParent(TheParentGameObject.transform,true);
				}
			}
		}
