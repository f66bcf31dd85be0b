// Stand-in for the Unity engine: input (with the host's setters), screen, time, random numbers,
// logging, URLs, JSON and the GUI box.
using System;
using System.Text.Json;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum TouchType { Direct, Indirect, Stylus }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 rawPosition { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
		public float pressure { get; set; }
		public float maximumPossiblePressure { get; set; }
		public TouchType type { get; set; }
		public float altitudeAngle { get; set; }
		public float azimuthAngle { get; set; }
		public float radius { get; set; }
		public float radiusVariance { get; set; }
	}

	public static class Input
	{
		static Vector3 s_MousePosition;
		static readonly bool[] s_Held = new bool[3], s_Down = new bool[3], s_Up = new bool[3];
		static Touch[] s_Touches = new Touch[0];

		public static Vector3 mousePosition => s_MousePosition;
		/// <summary>
		/// Fixed at true, and the scroll delta below at zero, where Unity reports the real mouse
		/// and wheel.
		/// </summary>
		public static bool mousePresent => true;
		public static Vector2 mouseScrollDelta => Vector2.zero;
		public static bool GetMouseButton(int button) => s_Held[button];
		public static bool GetMouseButtonDown(int button) => s_Down[button];
		public static bool GetMouseButtonUp(int button) => s_Up[button];
		public static int touchCount => s_Touches.Length;
		public static Touch[] touches => (Touch[])s_Touches.Clone();

		// The host's side: pixels count from the bottom left; pressed and released last one frame.
		public static void SetMousePosition(Vector3 position) => s_MousePosition = position;
		public static void SetMouseButton(int button, bool held)
		{
			if (held && !s_Held[button]) s_Down[button] = true;
			if (!held && s_Held[button]) s_Up[button] = true;
			s_Held[button] = held;
		}
		public static void SetTouches(params Touch[] touches) => s_Touches = touches;

		internal static void EndFrame()
		{
			Array.Clear(s_Down);
			Array.Clear(s_Up);
		}
		internal static void Reset()
		{
			EndFrame();
			Array.Clear(s_Held);
			s_MousePosition = Vector3.zero;
			s_Touches = new Touch[0];
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 1080;
		public static int height { get; set; } = 1920;
		public static float dpi { get; set; } = 320;
	}

	public static class Time
	{
		public static float time { get; private set; }
		/// <summary>
		/// Always 0.02 seconds per frame, where Unity measures the real time since the last frame.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static float fixedDeltaTime => 0.02f;
		public static int frameCount { get; private set; }
		internal static void Advance() { frameCount++; time = frameCount * 0.02f; }
		internal static void Reset() { frameCount = 0; time = 0; }
	}

	public static class Random
	{
		static System.Random s_Random = new System.Random();
		public static void InitState(int seed) => s_Random = new System.Random(seed);
		// The upper bound is left out, as in Unity.
		public static int Range(int min, int max) => max <= min ? min : s_Random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message == null ? "Null" : message.ToString());
		public static void LogError(object message) => Console.Error.WriteLine(message);
		public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
	}

	public static class Application
	{
		/// <summary>
		/// Only prints the address, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, s_Options);
	}

	/// <summary>
	/// Box only prints, where Unity draws a box on screen.
	/// </summary>
	public static class GUI
	{
		// GUI rects count from the top left of the screen.
		public static void Box(Rect position, string text) => Console.WriteLine("GUI.Box " + position + " " + text);
	}
}
