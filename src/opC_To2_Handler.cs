/*
 * Builds one merged touch list each frame from device touches plus a synthetic touch for the left
 * mouse button. Awake stores the instance in opC_To2_Global.opC_To2_HandlerScript. Init sets
 * IsInitiated and clears the mouse history. Update then calls Execute, which does nothing until
 * Init has run. Execute's order matters: the history gets the current mouse sample before
 * CollectMouseTouches reads slot 0, and CompileTouches needs both arrays filled in that frame.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class opC_To2_Handler : MonoBehaviour
{
	public bool DoLog;

	public bool InitOnAwake;

	public bool InitOnStart;

	public bool ExecuteOnInit;

	public bool IsInitiated;

	public Touch[] Touches;

	public Touch[] InputTouches;

	public Touch[] MouseTouches;

	public int MouseHistoryLength;

	public CLASS_to2_MouseInput[] MouseHistory;

	/// <summary>
	/// These are defaults for new components: Init runs in Awake and executes straight away, and up
	/// to 20 mouse samples are kept.
	/// </summary>
	public opC_To2_Handler()
	{
		InitOnAwake = true;
		ExecuteOnInit = true;
		MouseHistoryLength = 20;
	}

	public virtual void Log(object TheMessage)
	{
		if (!DoLog)
			return;
		// RuntimeServices.op_Addition joins the prefix and the message into one log line.
		Debug.Log(RuntimeServices.op_Addition("opC_To2_Handler : ", TheMessage));
	}

	public virtual void Awake()
	{
		Log("Awake");
		opC_To2_Global.opC_To2_HandlerScript = this;
		if (InitOnAwake)
			Init();
	}

	public virtual void Start()
	{
		Log("Start");
		if (InitOnStart)
			Init();
	}

	public virtual void Init()
	{
		Log("Init");
		IsInitiated = true;
		// Calling Init again, for example from both Awake and Start, empties the history. Tap
		// counts and movement then start over.
		MouseHistory = new CLASS_to2_MouseInput[0];
		if (ExecuteOnInit)
			Execute();
	}

	public virtual void Execute()
	{
		if (!IsInitiated)
			return;
		Log("Execute");
		CollectInputTouches();
		UpdateMouseHistory();
		CollectMouseTouches();
		CompileTouches();
	}

	public virtual void Update()
	{
		Execute();
	}

	public virtual void UpdateMouseHistory()
	{
		// A MouseHistoryLength of zero or less makes historyLength at most 0, and writing slot 0
		// then throws.
		int historyLength = Mathf.Min(MouseHistoryLength, MouseHistory.Length + 1);
		CLASS_to2_MouseInput[] array = new CLASS_to2_MouseInput[historyLength];
		Log(array.Length);
		array[0] = new CLASS_to2_MouseInput();
		array[0].mousePresent = Input.mousePresent;
		array[0].mousePosition = Input.mousePosition;
		array[0].mouseScrollDelta = Input.mouseScrollDelta;
		array[0].MouseButton = new bool[3];
		array[0].MouseButtonDown = new bool[3];
		array[0].MouseButtonUp = new bool[3];

		array[0].MouseButton[0] = Input.GetMouseButton(0);
		array[0].MouseButtonDown[0] = Input.GetMouseButtonDown(0);
		array[0].MouseButtonUp[0] = Input.GetMouseButtonUp(0);
		array[0].MouseButton[1] = Input.GetMouseButton(1);
		array[0].MouseButtonDown[1] = Input.GetMouseButtonDown(1);
		array[0].MouseButtonUp[1] = Input.GetMouseButtonUp(1);
		array[0].MouseButton[2] = Input.GetMouseButton(2);
		array[0].MouseButtonDown[2] = Input.GetMouseButtonDown(2);
		array[0].MouseButtonUp[2] = Input.GetMouseButtonUp(2);
		array[0].UpdateTime = Time.time;
		for (int i = 1; i < historyLength; i++)
			array[i] = MouseHistory[i - 1];
		MouseHistory = array;
	}

	public virtual void CollectInputTouches()
	{
		int touchCount = Input.touchCount;
		// An empty array is kept when there are no touches, so later code can use Length without a
		// null check.
		InputTouches = new Touch[touchCount];
		if (touchCount == 0)
			return;
		int index = 0;
        foreach (Touch thisTouch in Input.touches)
        {
			InputTouches[index] = ConvertTouchToTouch(thisTouch);
			index++;
		}
	}

	public virtual Touch ConvertTouchToTouch(Touch TheTouch)
	{
		// Builds a fresh Touch by copying each listed property from the given one.
		Touch result = default(Touch);
		result.altitudeAngle = TheTouch.altitudeAngle;
		result.azimuthAngle = TheTouch.azimuthAngle;
		result.deltaPosition = TheTouch.deltaPosition;
		result.deltaTime = TheTouch.deltaTime;
		result.fingerId = TheTouch.fingerId;
		result.maximumPossiblePressure = TheTouch.maximumPossiblePressure;
		result.phase = TheTouch.phase;
		result.position = TheTouch.position;
		result.pressure = TheTouch.pressure;
		result.radius = TheTouch.radius;
		result.radiusVariance = TheTouch.radiusVariance;
		result.rawPosition = TheTouch.rawPosition;
		result.tapCount = TheTouch.tapCount;
		result.type = TheTouch.type;
		return result;
	}

	public virtual void CollectMouseTouches()
	{
		MouseTouches = new Touch[0];
		// Only button 0 is turned into a touch. Its fingerId becomes 10000, which keeps it apart
		// from device finger ids.
		int button = 0;
		// A touch is made when the button is held, was pressed this frame or was released this
		// frame. Otherwise MouseTouches stays empty.
		if (MouseHistory[0].MouseButton[button] || MouseHistory[0].MouseButtonDown[button] || MouseHistory[0].MouseButtonUp[button])
		{
			MouseTouches = new Touch[1];
			MouseTouches[0] = default(Touch);
			MouseTouches[0].altitudeAngle = (float)Math.PI/2;
			MouseTouches[0].azimuthAngle = 0f;
			MouseTouches[0].position = new Vector2(MouseHistory[0].mousePosition.x, MouseHistory[0].mousePosition.y);
			Vector2 delta = Vector2.zero;
			float deltaTime = 0f;
			// Needs two samples, so the first frame reports zero movement.
			if (MouseHistory.Length > 1)
			{
				delta = new Vector2(MouseHistory[1].mousePosition.x, MouseHistory[1].mousePosition.y);
				// Current minus previous position, the sign of a device touch's delta.
				delta = MouseTouches[0].position - delta;
				deltaTime = MouseHistory[0].UpdateTime - MouseHistory[1].UpdateTime;
			}
			MouseTouches[0].deltaPosition = delta;
			MouseTouches[0].deltaTime = deltaTime;
			MouseTouches[0].fingerId = 10000 + button;
			MouseTouches[0].maximumPossiblePressure = 1f;
			// The checks run in order: a press this frame gives Began, a release gives Ended, and
			// otherwise a movement above 1 pixel gives Moved. For example, a delta of (3,4) has
			// length 5 and gives Moved, while (0.6,0.8) has length 1 and gives Stationary.
			TouchPhase phase = TouchPhase.Began;
			if (MouseHistory[0].MouseButtonDown[button])
				phase = TouchPhase.Began;
			else if (MouseHistory[0].MouseButtonUp[button])
				phase = TouchPhase.Ended;
			else if (!(Vector2.Distance(Vector3.zero, delta) <= 1f))
				phase = TouchPhase.Moved;
			else
				phase = TouchPhase.Stationary;
			MouseTouches[0].phase = phase;
			MouseTouches[0].pressure = 1f;
			MouseTouches[0].radius = 10f;
			MouseTouches[0].radiusVariance = 2f;
			MouseTouches[0].rawPosition = new Vector2(MouseHistory[0].mousePosition.x, MouseHistory[0].mousePosition.y);
			int tapCount = 0;
			// Counts every press across the whole stored history. For example, two presses within
			// the last 20 frames give a tapCount of 2.
			for (int i = 0; i < MouseHistory.Length; i++)
				if (MouseHistory[i].MouseButtonDown[button])
					tapCount++;
			MouseTouches[0].tapCount = tapCount;
			MouseTouches[0].type = TouchType.Direct;
		}
	}

	public virtual void CompileTouches()
	{
		// Device touches take priority: any device touch drops the mouse touch for this frame.
		if (InputTouches.Length > 0)
			MouseTouches = new Touch[0];
		// Device touches come first, then the mouse touch if it is kept.
		Touches = new Touch[InputTouches.Length + MouseTouches.Length];
		int index = 0;
		Touch touch = default(Touch);
        System.Collections.IEnumerator enumerator = InputTouches.GetEnumerator();
		while (enumerator.MoveNext())
		{
			touch = (Touch)enumerator.Current;
			Touches[index] = touch;
			index++;
		}
		System.Collections.IEnumerator enumerator2 = MouseTouches.GetEnumerator();
		while (enumerator2.MoveNext())
		{
			touch = (Touch)enumerator2.Current;
			Touches[index] = touch;
			index++;
		}
	}

	public virtual void Main()
	{
	}
}
