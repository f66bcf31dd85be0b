/*
 * Shows a sequence of prefabs one at a time, advancing on each single tap in the screen band
 * between a top and a bottom UI container. Start finds both containers by name, derives TapRect
 * from their heights and shows the first prefab. Each qualifying tap in Update destroys the
 * current instance and spawns the next, until the array ends.
 */
using System;
using UnityEngine;
		[Serializable()]
		public class ReplaceOnClick : MonoBehaviour 
		{
		    public string TopContainerName;
		    public string BottomContainerName;
		    public string RootGameObjectName;
		    public Rect TapRect;
		    public GameObject[] GameObjectsToInstantiate;
		    public bool IAtPositionZero;
		    public bool IAtQuaternionIdentity;
		    public string ParentGameObjectName;
		    public bool WorldPositionStays;
		    public GameObject TheParentGameObject;
		    public GameObject CurrentGameObject;
		    /// <summary>
		    /// Index of the next prefab to show. It is reset in Start and advanced only after a
		    /// spawn.
		    /// </summary>
		    public int i;

		    public ReplaceOnClick()
			{
				TopContainerName = "DalleTiaUiInvisibleContainerTop(Clone)0";
				BottomContainerName = "DalleTiaUiInvisibleContainerBottom(Clone)14";
				IAtPositionZero = true;
				IAtQuaternionIdentity = true;
				WorldPositionStays = true;
			}
			
			public virtual void Start () 
			{
				i=0;

				if (!String.IsNullOrEmpty(ParentGameObjectName))
				{
                    TheParentGameObject = GameObject.Find(ParentGameObjectName);
					// A named parent that isn't found ends Start early, so TapRect isn't computed
					// and nothing is shown.
					if (!TheParentGameObject)
						return;
				}
				
				// GameObject.Find must match the exact names set in the constructor. If either
				// container is missing, the GetComponent call throws.
				GameObject TopGameObject = GameObject.Find(TopContainerName);	
				RectTransform TopRectTransform = TopGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
				Rect TopRect = TopRectTransform.rect;
				
				GameObject BottomGameObject = GameObject.Find(BottomContainerName);	
				RectTransform BottomRectTransform = BottomGameObject.GetComponent(typeof(RectTransform)) as RectTransform;
				Rect BottomRect = BottomRectTransform.rect;

				// Covers the full width, starting below the top bar. E.g. a 1080x1920 screen with
				// a 200 high top bar and a 300 high bottom bar gives y 200 and height 1420.
				TapRect = new Rect(0, TopRect.height, Screen.width, Screen.height - TopRect.height - BottomRect.height);

				InstantiateNextGameObject();
				
			}

			/// <summary>
			/// Edges count as inside, so a point exactly on xMax or yMax returns true.
			/// </summary>
			public virtual bool vector2InsideRect (Vector2 theVector2, Rect theRect) 
			{
				var thePointIsOutside = 
				(theVector2.x < theRect.x) ||
				(theVector2.y < theRect.y) ||
				(theVector2.x > theRect.xMax) ||
				(theVector2.y > theRect.yMax);
				
				return !thePointIsOutside;
			}
		    public virtual void Update () 
			{
		
				if (AtouchGestures.SingleTapInsideRect(TapRect))
					InstantiateNextGameObject();
				
			}
		    public virtual void InstantiateNextGameObject () 
			{
				// Stops at the end of the array or at a null entry, leaving the last instance
				// showing. Since i doesn't advance past a null entry, later entries are never
				// reached.
				if ( (i < GameObjectsToInstantiate.Length) && GameObjectsToInstantiate[i])
				{
					
					Destroy(CurrentGameObject);
					
					// Each flag picks either the prefab's own pose or the origin with the identity
					// rotation.
					Vector3 pos = !IAtPositionZero ? GameObjectsToInstantiate[i].transform.position : Vector3.zero;
					Quaternion rot = !IAtQuaternionIdentity ? GameObjectsToInstantiate[i].transform.rotation : Quaternion.identity;
					CurrentGameObject = Instantiate(GameObjectsToInstantiate[i], pos, rot) as GameObject;
		
					// TheParentGameObject must be set here, either found by name in Start or
					// assigned directly.
					CurrentGameObject.transform.SetParent(TheParentGameObject.transform,WorldPositionStays);
		
					i++;
				}
			}
		}
