using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine is one global player, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a scene through the example's own code, on a screen of the given size.
public static class Scene
{
	public static void Load(string name, int width = 1080, int height = 1920, int seed = 1)
	{
		Host.SetScreen(width, height);
		Screen.dpi = 320;
		UnityEngine.Random.InitState(seed);
		Console.SetOut(TextWriter.Null);
		Host.Load(name);
	}

	public static void Run(params string[] commands)
	{
		foreach (var command in commands) Host.Run(command);
	}

	public static GameObject Find(string name) => GameObject.Find(name);

	// A copy of a prefab that was set up before its Awake, as a scene holds it.
	public static T Made<T>(Action<T> setup) where T : Component
	{
		var prefab = Player.Prefab(typeof(T).Name);
		setup(prefab.AddComponent<T>());
		return UnityEngine.Object.Instantiate(prefab).GetComponent<T>();
	}
}
