using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AtouchInput : MonoBehaviour
{
	private bool UseMouse;

	public static MouseAtouch[] MouseAtouchArray;

	public static Atouch[] AtouchArray;

	private int DebugFrame;

	public string TextString;

	public AtouchInput()
	{
		UseMouse = true;
	}

	public virtual void Start()
	{
		AtouchArray = new Atouch[0];
		MouseAtouchArray = new MouseAtouch[0];
		AtouchArray = new Atouch[0];
		CollectAtouches();
	}

	public virtual void Update()
	{
		CollectAtouches();
	}

	public virtual void PrintTouches()
	{
		Atouch atouch = null;
		int num = 0;
		if (AtouchArray.Length == 0)
		{
			return;
		}
		atouch = AtouchArray[num];
		TextString = RuntimeServices.op_Addition(TextString, RuntimeServices.op_Addition(" F : ", DebugFrame));
		TextString = RuntimeServices.op_Addition(TextString, RuntimeServices.op_Addition(" Id : ", atouch.FingerId));
		TextString = RuntimeServices.op_Addition(TextString, RuntimeServices.op_Addition(" Pos : ", atouch.ThePosition));
		TextString = RuntimeServices.op_Addition(TextString, RuntimeServices.op_Addition(" DP : ", atouch.DeltaPosition));
		TextString = RuntimeServices.op_Addition(TextString, RuntimeServices.op_Addition(" DT : ", atouch.DeltaTime.ToString("f2")));
		TextString = RuntimeServices.op_Addition(TextString, RuntimeServices.op_Addition(" TC : ", atouch.TapCount));
		TextString = RuntimeServices.op_Addition(TextString, RuntimeServices.op_Addition(" Phase : ", atouch.Phase));
		TextString = RuntimeServices.op_Addition(TextString, " \n");
		MonoBehaviour.print(TextString);
		DebugFrame++;
	}

	public virtual Atouch ConvertTouchToAtouch(Touch TheTouch)
	{
		Atouch val = new Atouch();
		val.FingerId = TheTouch.fingerId;
		val.ThePosition = TheTouch.position;
		val.DeltaPosition = TheTouch.deltaPosition;
		val.DeltaTime = TheTouch.deltaTime;
		val.TapCount = TheTouch.tapCount;
		val.Phase = TheTouch.phase;
		return val;
	}

	/// <summary>
	/// Returns the array index of the first record with this finger id, or -1.
	/// </summary>
	public virtual int FindMouseAtouchInMouseAtouchArray(int Id, MouseAtouch[] TheMouseAtouchArray)
	{
		int result = -1;
		int num = -1;
		MouseAtouch[] array = TheMouseAtouchArray;
		int num2 = 0;
		int num3 = array.Length;
		while (num2 < num3)
		{
			num++;
			MouseAtouch val2 = array[num2];
			if (Id == val2.FingerId)
			{
				result = num;
				break;
			}
			num2++;
		}
		return result;
	}

	public virtual void ExtendMouseAtouchArrayLengthByOne()
	{
		MouseAtouch[] array = new MouseAtouch[Extensions.get_length(MouseAtouchArray)];
		int num = -1;
		int num2 = 0;
		MouseAtouch[] mouseAtouchArray = MouseAtouchArray;
		int num3 = mouseAtouchArray.Length;
		while (num2 < num3)
		{
			num++;
			MouseAtouch val3 = mouseAtouchArray[num2];
			array[num] = val3;
			num2++;
		}
		num = -1;
		MouseAtouchArray = new MouseAtouch[Extensions.get_length(MouseAtouchArray) + 1];
		int num4 = 0;
		MouseAtouch[] array2 = array;
		int num5 = array2.Length;
		while (num4 < num5)
		{
			num++;
			MouseAtouch val4 = array2[num4];
			MouseAtouchArray[num] = val4;
			num4++;
		}
	}

	public static void RemoveByIndexFromMouseAtouchArray(int Index)
	{
		MouseAtouch[] array = new MouseAtouch[Extensions.get_length(MouseAtouchArray)];
		int num = -1;
		int num2 = 0;
		MouseAtouch[] array2 = MouseAtouchArray;
		int num3 = array2.Length;
		while (num2 < num3)
		{
			num++;
			MouseAtouch val3 = array2[num2];
			array[num] = val3;
			num2++;
		}
		int num4 = 0;
		// The array shrinks by one. Entries after Index shift down by one, so stored indices above
		// Index go stale.
		MouseAtouchArray = new MouseAtouch[Extensions.get_length(MouseAtouchArray) - 1];
		num = -1;
		int num5 = 0;
		MouseAtouch[] array3 = array;
		int num6 = array3.Length;
		while (num5 < num6)
		{
			num++;
			if (num == Index)
			{
				num4 = -1;
			}
			else
			{
				MouseAtouchArray[num + num4] = array3[num5];
			}
			num5++;
		}
	}

	public virtual bool IntExistsInArray(int FindInt, UnityScript.Lang.Array InArray)
	{
		string text = null;
		// Ids are compared as text because the UnityScript array holds boxed values.
		string text2 = RuntimeServices.op_Addition(FindInt, string.Empty);
		for (int i = 0; i < InArray.length; i++)
		{
			text = RuntimeServices.op_Addition(InArray[i], string.Empty);
			if (text2 == text)
			{
				return true;
			}
		}
		return false;
	}

	public virtual void UpdateAtouchArrayWithMouseTouches(MouseTouch[] MouseTouches)
	{
		UnityScript.Lang.Array array = new UnityScript.Lang.Array();
		Debug.Log(MouseAtouchArray);
		MouseTouch[] array2 = MouseTouches;
		int num = 0;
		int num2 = array2.Length;
		while (num < num2)
		{
			MouseTouch val = array2[num];
			int num3 = FindMouseAtouchInMouseAtouchArray(val.Id, MouseAtouchArray);
			// A new id grows the array by one and the record is written to the last slot.
			if (Extensions.get_length(MouseAtouchArray) == 0 || num3 == -1)
			{
				ExtendMouseAtouchArrayLengthByOne();
			}
			MouseAtouch val2 = new MouseAtouch();
			val2.FingerId = val.Id;
			val2.ThePosition = val.ThePosition;
			MouseAtouch val3 = null;
			float num4 = default(float);
			if (num3 > -1)
			{
				val3 = MouseAtouchArray[num3];
				num4 = Vector2.Distance(val2.ThePosition, val3.ThePosition);
			}
			// A press is treated as the same touch only when it is within DoubleTapMaxDistance
			// pixels of the stored position. Otherwise it starts fresh with timing reset.
			if (num3 > -1 && (val3.Phase != TouchPhase.Ended || !(num4 >= AtouchSettings.DoubleTapMaxDistance)))
			{
				val2.LastUpdateAtTime = val3.LastUpdateAtTime;
				if (val3.ThePosition != val2.ThePosition)
				{
					val2.DeltaTime = Time.time - val2.LastUpdateAtTime;
					val2.LastUpdateAtTime = Time.time;
					val2.DeltaPosition = val2.ThePosition - val3.ThePosition;
					val2.Phase = TouchPhase.Moved;
				}
				else
				{
					val2.Phase = TouchPhase.Stationary;
				}
				if (val2.Phase != val3.Phase)
				{
					val2.DeltaTime = Time.time - val2.LastUpdateAtTime;
					val2.LastUpdateAtTime = Time.time;
				}
				// A press that follows an Ended record counts one more tap, which is how double
				// taps are detected.
				val2.TapCount = ((val3.Phase != TouchPhase.Ended) ? val3.TapCount : (val3.TapCount + 1));
			}
			else
			{
				num3 = Extensions.get_length(MouseAtouchArray) - 1;
				val2.DeltaTime = Time.time - val2.LastUpdateAtTime;
				val2.LastUpdateAtTime = Time.time;
			}
			MouseAtouchArray[num3] = val2;
			array.Push(num3);
			num++;
		}
		MouseAtouch val4 = null;
		for (int i = 0; i < Extensions.get_length(MouseAtouchArray); i++)
		{
			val4 = MouseAtouchArray[i];
			if (val4.Phase == TouchPhase.Ended)
			{
				val4.IsActive = false;
			}
			// An ended record is removed once RemoveInactiveTapAfter seconds pass without an
			// update. With 0.2 seconds, a release followed by a press within 0.2 seconds keeps the
			// tap count.
			if (!val4.IsActive && !(Time.time - val4.LastUpdateAtTime <= AtouchSettings.RemoveInactiveTapAfter))
			{
				RemoveByIndexFromMouseAtouchArray(i);
			}
			// A record not seen this frame is marked Ended. Its tap count drops to 0 if it was
			// held over SetTapCountToZeroAfter seconds or had moved, so a drag or a long press is
			// not a tap.
			if (!IntExistsInArray(val4.FingerId, array) && val4.Phase != TouchPhase.Ended && val4.IsActive)
			{
				val4.DeltaTime = Time.time - val4.LastUpdateAtTime;
				if (val4.DeltaTime > AtouchSettings.SetTapCountToZeroAfter || !Mathf.Approximately(val4.DeltaPosition.x, (float)0) || !Mathf.Approximately(val4.DeltaPosition.y, (float)0))
				{
					val4.TapCount = 0;
				}
				val4.LastUpdateAtTime = Time.time;
				val4.Phase = TouchPhase.Ended;
			}
		}
	}

	public virtual void CollectAtouches()
	{
		int num = default(int);
		if (UseMouse)
		{
			MouseTouch[] array = new MouseTouch[0];
			// The left mouse button acts as a single touch with finger id 0.
			if (Input.GetMouseButton(0))
			{
				Vector3 mousePosition = Input.mousePosition;
				Vector2 val2 = new Vector2(mousePosition.x, mousePosition.y);
				num = 1;
				MouseTouch val = new MouseTouch();
				switch (num)
				{
				case 1:
					array = new MouseTouch[num];
					val = new MouseTouch();
					val.Id = 0;
					val.ThePosition = val2;
					array[0] = val;
					break;
				}
			}
			UpdateAtouchArrayWithMouseTouches(array);
			AtouchArray = System.Array.ConvertAll(System.Array.FindAll(MouseAtouchArray, t => t.IsActive),
				t => new Atouch { FingerId = t.FingerId, ThePosition = t.ThePosition, DeltaPosition = t.DeltaPosition, DeltaTime = t.DeltaTime, TapCount = t.TapCount, Phase = t.Phase });
			return;
		}
		// In touch mode AtouchArray is rebuilt every frame from Input.touches. In mouse mode it
		// gets a copy of each live record of MouseAtouchArray, so an Ended record shows on one frame.
		num = Input.touchCount;
		AtouchArray = new Atouch[num];
		if (num == 0)
		{
			return;
		}
		int num2 = 0;
		Touch[] touches = Input.touches;
		int num3 = 0;
		int num4 = touches.Length;
		while (num3 < num4)
		{
			Touch val3 = touches[num3];
			AtouchArray[num2] = ConvertTouchToAtouch(val3);
			num2++;
			num3++;
		}
	}

	public virtual void Main()
	{
	}
}
