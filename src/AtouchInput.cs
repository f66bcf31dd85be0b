/*
 * Builds the per-frame touch list that the gesture queries read, either from device touches or
 * from the left mouse button. In mouse mode the button becomes finger 0, and the MouseAtouch
 * records in MouseAtouchArray carry phase, movement, timing and tap count from frame to frame; the
 * live records are then copied into AtouchArray. Otherwise AtouchArray is replaced by the
 * converted Input.touches. Both arrays are static, so the collection run from this component's
 * Start and Update feeds every reader, and Start is where both get created empty.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AtouchInput : MonoBehaviour
{
	/// <summary>
	/// Selects the mouse path in CollectAtouches; the constructor sets it true and nothing in this
	/// class changes it.
	/// </summary>
	private bool UseMouse;

	/// <summary>
	/// Emulated touch records that persist between frames; they are resized by whole-array copies,
	/// and AtouchGestures also removes one after a matched swipe.
	/// </summary>
	public static MouseAtouch[] MouseAtouchArray;

	/// <summary>
	/// The touches for the current frame, replaced on each CollectAtouches call.
	/// </summary>
	public static Atouch[] AtouchArray;

	/// <summary>
	/// Frame number shown by PrintTouches; it only advances on calls that found a touch.
	/// </summary>
	private int DebugFrame;

	public string TextString;

	public AtouchInput()
	{
		UseMouse = true;
	}

	/// <summary>
	/// Readers that run after Start find empty arrays rather than null.
	/// </summary>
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

	/// <summary>
	/// Appends the first touch's fields to TextString and prints all the text collected so far, so
	/// each print includes every earlier line. It returns early when there are no touches.
	/// </summary>
	public virtual void PrintTouches()
	{
		Atouch atouch = null;
		if (AtouchArray.Length == 0)
		{
			return;
		}
		atouch = AtouchArray[0];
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
		Atouch TheAtouch = new Atouch();
		TheAtouch.FingerId = TheTouch.fingerId;
		TheAtouch.ThePosition = TheTouch.position;
		TheAtouch.DeltaPosition = TheTouch.deltaPosition;
		TheAtouch.DeltaTime = TheTouch.deltaTime;
		TheAtouch.TapCount = TheTouch.tapCount;
		TheAtouch.Phase = TheTouch.phase;
		return TheAtouch;
	}

	/// <summary>
	/// Linear search that returns the position of the first record with this finger id, or -1. The
	/// index counter stays equal to i, so the result is the array position.
	/// </summary>
	public virtual int FindMouseAtouchInMouseAtouchArray(int Id, MouseAtouch[] TheMouseAtouchArray)
	{
		int result = -1;
		int index = -1;
		int i = 0;
		int length = TheMouseAtouchArray.Length;
		while (i < length)
		{
			index++;
			if (Id == TheMouseAtouchArray[i].FingerId)
			{
				result = index;
				break;
			}
			i++;
		}
		return result;
	}

	/// <summary>
	/// Replaces MouseAtouchArray with an array one slot longer. Existing records keep their
	/// indices, and the new last slot stays null until the caller fills it.
	/// </summary>
	public virtual void ExtendMouseAtouchArrayLengthByOne()
	{
		MouseAtouch[] copy = new MouseAtouch[Extensions.get_length(MouseAtouchArray)];
		int index = -1;
		int i = 0;
		int length = MouseAtouchArray.Length;
		while (i < length)
		{
			index++;
			copy[index] = MouseAtouchArray[i];
			i++;
		}
		index = -1;
		MouseAtouchArray = new MouseAtouch[Extensions.get_length(MouseAtouchArray) + 1];
		int j = 0;
		int copyLength = copy.Length;
		while (j < copyLength)
		{
			index++;
			MouseAtouchArray[index] = copy[j];
			j++;
		}
	}

	/// <summary>
	/// Replaces MouseAtouchArray with an array one slot shorter, dropping the record at Index and
	/// moving later records down. Example: A B C with Index 1 gives A C; slot 0 gets A, the match
	/// sets shift to -1, and C goes to slot 1. Index must lie inside the array.
	/// </summary>
	public static void RemoveByIndexFromMouseAtouchArray(int Index)
	{
		MouseAtouch[] copy = new MouseAtouch[Extensions.get_length(MouseAtouchArray)];
		int index = -1;
		int i = 0;
		int length = MouseAtouchArray.Length;
		while (i < length)
		{
			index++;
			copy[index] = MouseAtouchArray[i];
			i++;
		}
		int shift = 0;
		MouseAtouchArray = new MouseAtouch[Extensions.get_length(MouseAtouchArray) - 1];
		index = -1;
		int j = 0;
		int copyLength = copy.Length;
		while (j < copyLength)
		{
			index++;
			if (index == Index)
			{
				shift = -1;
			}
			else
			{
				MouseAtouchArray[index + shift] = copy[j];
			}
			j++;
		}
	}

	/// <summary>
	/// Compares by text: the int and each item are turned into strings, and they match when the
	/// strings are equal.
	/// </summary>
	public virtual bool IntExistsInArray(int FindInt, UnityScript.Lang.Array InArray)
	{
		string ItemText = null;
		string FindText = RuntimeServices.op_Addition(FindInt, string.Empty);
		for (int i = 0; i < InArray.length; i++)
		{
			ItemText = RuntimeServices.op_Addition(InArray[i], string.Empty);
			if (FindText == ItemText)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// For each pointer sample, this either continues the record with that id or starts a new one.
	/// A second pass then ages every record: it marks ended ones inactive, drops those inactive for
	/// longer than RemoveInactiveTapAfter, and ends live records that this frame did not refresh.
	/// </summary>
	public virtual void UpdateAtouchArrayWithMouseTouches(MouseTouch[] MouseTouches)
	{
		UnityScript.Lang.Array UpdatedIndices = new UnityScript.Lang.Array();
		Debug.Log(MouseAtouchArray);
		int touchIndex = 0;
		int touchCount = MouseTouches.Length;
		while (touchIndex < touchCount)
		{
			MouseTouch mouseTouch = MouseTouches[touchIndex];
			int recordIndex = FindMouseAtouchInMouseAtouchArray(mouseTouch.Id, MouseAtouchArray);
			if (Extensions.get_length(MouseAtouchArray) == 0 || recordIndex == -1)
			{
				ExtendMouseAtouchArrayLengthByOne();
			}
			MouseAtouch newRecord = new MouseAtouch();
			newRecord.FingerId = mouseTouch.Id;
			newRecord.ThePosition = mouseTouch.ThePosition;
			MouseAtouch oldRecord = null;
			float distance = default(float);
			if (recordIndex > -1)
			{
				oldRecord = MouseAtouchArray[recordIndex];
				distance = Vector2.Distance(newRecord.ThePosition, oldRecord.ThePosition);
			}
			// An existing record is continued unless it had ended and the new press is at least
			// DoubleTapMaxDistance from it. With the default of 10, a second click 4 pixels from
			// the first continues the record.
			if (recordIndex > -1 && (oldRecord.Phase != TouchPhase.Ended || !(distance >= AtouchSettings.DoubleTapMaxDistance)))
			{
				newRecord.LastUpdateAtTime = oldRecord.LastUpdateAtTime;
				if (oldRecord.ThePosition != newRecord.ThePosition)
				{
					// DeltaTime is the time since the record last changed, and the change time
					// then moves to now.
					newRecord.DeltaTime = Time.time - newRecord.LastUpdateAtTime;
					newRecord.LastUpdateAtTime = Time.time;
					newRecord.DeltaPosition = newRecord.ThePosition - oldRecord.ThePosition;
					newRecord.Phase = TouchPhase.Moved;
				}
				else
				{
					newRecord.Phase = TouchPhase.Stationary;
				}
				// A phase change also restamps the time. When a move follows a stationary frame,
				// both blocks run and the second sees a stamp of now, so DeltaTime ends at 0.
				if (newRecord.Phase != oldRecord.Phase)
				{
					newRecord.DeltaTime = Time.time - newRecord.LastUpdateAtTime;
					newRecord.LastUpdateAtTime = Time.time;
				}
				// The tap count rises only when the record being continued had ended, which means
				// a repeat press near the last one.
				newRecord.TapCount = ((oldRecord.Phase != TouchPhase.Ended) ? oldRecord.TapCount : (oldRecord.TapCount + 1));
			}
			else
			{
				// A new press goes in the last slot, starts as Began with TapCount 1, and gets a
				// DeltaTime of the whole Time.time, because LastUpdateAtTime starts at 0.
				recordIndex = Extensions.get_length(MouseAtouchArray) - 1;
				newRecord.DeltaTime = Time.time - newRecord.LastUpdateAtTime;
				newRecord.LastUpdateAtTime = Time.time;
			}
			MouseAtouchArray[recordIndex] = newRecord;
			UpdatedIndices.Push(recordIndex);
			touchIndex++;
		}
		MouseAtouch record = null;
		for (int i = 0; i < Extensions.get_length(MouseAtouchArray); i++)
		{
			record = MouseAtouchArray[i];
			if (record.Phase == TouchPhase.Ended)
			{
				record.IsActive = false;
			}
			// Example with the default of 0.2: a record stamped Ended at time 5.0 is removed on
			// the first frame after 5.2.
			if (!record.IsActive && !(Time.time - record.LastUpdateAtTime <= AtouchSettings.RemoveInactiveTapAfter))
			{
				RemoveByIndexFromMouseAtouchArray(i);
			}
			if (!IntExistsInArray(record.FingerId, UpdatedIndices) && record.Phase != TouchPhase.Ended && record.IsActive)
			{
				record.DeltaTime = Time.time - record.LastUpdateAtTime;
				// Example with the default of 0.7: a press held 0.9 seconds since its last change,
				// or one with any recorded movement, ends with TapCount 0, so single and double
				// tap queries ignore it.
				if (record.DeltaTime > AtouchSettings.SetTapCountToZeroAfter || !Mathf.Approximately(record.DeltaPosition.x, 0f) || !Mathf.Approximately(record.DeltaPosition.y, 0f))
				{
					record.TapCount = 0;
				}
				record.LastUpdateAtTime = Time.time;
				record.Phase = TouchPhase.Ended;
			}
		}
	}

	/// <summary>
	/// In mouse mode only the left button is read, as finger 0. With the button up, an empty list
	/// is passed, so a held record ends on that frame.
	/// </summary>
	public virtual void CollectAtouches()
	{
		int touchCount = default(int);
		if (UseMouse)
		{
			MouseTouch[] mouseTouches = new MouseTouch[0];
			if (Input.GetMouseButton(0))
			{
				Vector3 mousePosition = Input.mousePosition;
				Vector2 position = new Vector2(mousePosition.x, mousePosition.y);
				touchCount = 1;
				MouseTouch mouseTouch = new MouseTouch();
				switch (touchCount)
				{
				case 1:
					mouseTouches = new MouseTouch[touchCount];
					mouseTouch = new MouseTouch();
					mouseTouch.Id = 0;
					mouseTouch.ThePosition = position;
					mouseTouches[0] = mouseTouch;
					break;
				}
			}
			UpdateAtouchArrayWithMouseTouches(mouseTouches);
			// Records already marked inactive stay in MouseAtouchArray until they are removed, but
			// they are left out of AtouchArray.
			AtouchArray = System.Array.ConvertAll(System.Array.FindAll(MouseAtouchArray, t => t.IsActive),
				t => new Atouch { FingerId = t.FingerId, ThePosition = t.ThePosition, DeltaPosition = t.DeltaPosition, DeltaTime = t.DeltaTime, TapCount = t.TapCount, Phase = t.Phase });
			return;
		}
		// In touch mode AtouchArray is rebuilt every frame from Input.touches. In mouse mode it
		// gets a copy of each live record of MouseAtouchArray, so an Ended record shows on one frame.
		touchCount = Input.touchCount;
		// Sized to Input.touchCount, and filled in the same order as Input.touches.
		AtouchArray = new Atouch[touchCount];
		if (touchCount == 0)
		{
			return;
		}
		int index = 0;
		Touch[] touches = Input.touches;
		int i = 0;
		int length = touches.Length;
		while (i < length)
		{
			Touch touch = touches[i];
			AtouchArray[index] = ConvertTouchToAtouch(touch);
			index++;
			i++;
		}
	}

	public virtual void Main()
	{
	}
}
