/*
 * On Start, sets the sibling FillScreen to cover the larger screen side in pixels, e.g. 1920 on a
 * 1920x1080 screen, then runs its Init.
 */
using System;
using UnityEngine;
using System.Linq;
		[Serializable()]
		public class FillScreenSquare : MonoBehaviour 
		{
		    public virtual void Start () 
			{

				var largerScreenDimension = Mathf.Max(Screen.height,Screen.width);

				FillScreen TheFillScreen  = this.GetComponent(typeof(FillScreen)) as FillScreen;
				TheFillScreen.TargetPointWidth = (int)largerScreenDimension;
				TheFillScreen.Init();
			
			}
			
		}
