/*
 * Spawns one randomly chosen prefab and fits it inside the renderer bounds of
 * BoundingBoxGameObject. Init resolves the parent, by name if one is given, and stops when none
 * results. Execute wraps a clone of GameObjectRoot around the spawned copy and measures the
 * combined bounds of its child renderers. It then recentres the copy on those bounds, scales the
 * wrapper by the tightest axis ratio and parents the wrapper last.
 */
using System;
using UnityEngine;
using System.Linq;
		[Serializable()]
		public class InstantiateInsideBoundingBox : MonoBehaviour 
		{
			public bool InitOnAwake;
			public bool InitOnStart;
			public bool ExecuteOnInit;
		    public GameObject BoundingBoxGameObject;
		    public GameObject GameObjectRoot;
		    public GameObject[] GameObjectsToInstantiate;
		    public bool InstantiateOneRandomly;
		    public string ParentGameObjectName;
		    public GameObject TheParentGameObject;

		    public InstantiateInsideBoundingBox()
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
				// A non-empty name overrides a parent assigned directly, and a missing parent
				// makes Init return without spawning.
				if (!String.IsNullOrEmpty(ParentGameObjectName))
                    TheParentGameObject = GameObject.Find(ParentGameObjectName);
		
				if (!TheParentGameObject)
					return;

				if (ExecuteOnInit)
					Execute();
			}
			public virtual void Execute () 
			{
				Debug.Log("Scaling");
				var bboxRenderer = BoundingBoxGameObject.GetComponent(typeof(Renderer)) as Renderer;
				var bBoxSize = bboxRenderer.bounds.size;
		
				var bBoxCenter = bboxRenderer.bounds.center;
			
				if (InstantiateOneRandomly)
				{
					// The int overload excludes the upper bound, so the index runs from 0 to
					// Length-1.
					var TheRandomInt = UnityEngine.Random.Range(0,GameObjectsToInstantiate.Length);
					
					var obj = GameObject.Instantiate(GameObjectRoot);
					obj.name="GameObjectRoot";
					
					Vector3 pos = GameObjectsToInstantiate[TheRandomInt].transform.position;
					Quaternion rot = GameObjectsToInstantiate[TheRandomInt].transform.rotation;
					GameObject TheGameObjectToInstantiate = Instantiate(GameObjectsToInstantiate[TheRandomInt], pos, rot) as GameObject;
					
					Renderer TheMeshRenderer = null;
					Vector3 min = new Vector3(0,0,0);
					Vector3 max = new Vector3(0,0,0);
		
					bool MinMaxSet = false;
					// Only direct children are visited, and a renderer on the copy's root is
					// ignored. With no child renderer, min and max stay zero and so does the
					// measured size.
					foreach(Transform T in TheGameObjectToInstantiate.transform)
					{
						TheMeshRenderer = T.gameObject.GetComponent(typeof(Renderer)) as Renderer;

						if (TheMeshRenderer)
						{
							if (!MinMaxSet)
							{
								min = TheMeshRenderer.bounds.min;
								max = TheMeshRenderer.bounds.max;
								MinMaxSet = true;
							}
							// The first renderer seeds min and max, so the zero starting vectors
							// can't leak into the result.
							min = Vector3.Min(min,TheMeshRenderer.bounds.min);
							max = Vector3.Max(max,TheMeshRenderer.bounds.max);
						}
					}
					
					Debug.Log("Bounds");
					Debug.Log((min));
					Debug.Log((max));

					Vector3 meshSize = max - min;
					Vector3 meshCenter = min + (meshSize*0.5f);

					Debug.Log(meshSize);
		
					Debug.Log("yollacenter");
					Debug.Log(meshCenter);
		
					// The smallest box-to-mesh ratio over the three axes keeps every axis inside
					// the box. E.g. box (2,4,2) and mesh (1,1,4) give min(2, 4, 0.5) = 0.5.
					float scale=0;
					scale = bBoxSize.x / meshSize.x;
					scale = Mathf.Min(scale,bBoxSize.y / meshSize.y);
					scale = Mathf.Min(scale,bBoxSize.z / meshSize.z);
					
					Debug.Log(scale);
					
					// Moves the bounds centre to the world origin. Parenting with
					// worldPositionStays false then reuses that position as a local one, so the
					// bounds centre sits on the wrapper's pivot and is scaled about it.
					TheGameObjectToInstantiate.transform.position = TheGameObjectToInstantiate.transform.position + -meshCenter;
					
					obj.transform.localScale = Vector3.one * scale;
					
					TheGameObjectToInstantiate.transform.SetParent(obj.transform,false);
				
					// With true, the wrapper keeps its world pose while it is re-parented.
					obj.transform.SetParent(TheParentGameObject.transform,true);
				}
			}
		}
