using System;
using UnityEngine;

// What the scenes share: objects made as a scene or a prefab would hold them, with blank art.
public static class SceneKit
{
	public static GameObject Object(string name, GameObject parent = null, Vector3 position = default)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = position;
		return go;
	}

	public static T Add<T>(GameObject go, Action<T> setup = null) where T : Component
	{
		var c = go.AddComponent<T>();
		setup?.Invoke(c);
		return c;
	}

	// An orthographic camera tagged MainCamera at z = -10, looking along +z.
	public static Camera MainCamera(float orthographicSize = 5)
	{
		var go = Object("Main Camera", null, new Vector3(0, 0, -10));
		go.tag = "MainCamera";
		return Add<Camera>(go, c => { c.orthographic = true; c.orthographicSize = orthographicSize; });
	}

	// A unit box with a collider and a renderer, scaled to size.
	public static GameObject Box(string name, Vector3 position, Vector3 size, GameObject parent = null)
	{
		var go = Object(name, parent, position);
		go.transform.localScale = size;
		go.AddComponent<BoxCollider>();
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
		return go;
	}

	// The art is missing: a blank texture that carries its name.
	public static Texture2D Art(string name) => new Texture2D { name = name };
}
