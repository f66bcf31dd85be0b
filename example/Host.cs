/*
 * Finds scene classes in this assembly by reflection, loads one by handing Player.Load a delegate
 * that calls its static Build, then runs text commands against the loaded scene. Mouse commands
 * set the mouse position and button state; click, press and release call UI handlers on an object
 * found by name. Each of these runs one Player.Frame afterwards. Print instead writes the active
 * hierarchy as indented text and runs no frame.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Loads the scenes (the classes named NAMEScene with a static Build) and runs the commands.
public static class Host
{
	/// <summary>
	/// Returns the first type whose name is the given name plus "Scene", in any case, so "ui" finds
	/// UiScene; returns null if none matches.
	/// </summary>
	static Type SceneType(string name) => typeof(Host).Assembly.GetTypes()
		.FirstOrDefault(t => t.Name.Equals(name + "Scene", StringComparison.OrdinalIgnoreCase));

	/// <summary>
	/// Keeps only types that have a public Build method, and drops the five-letter "Scene" suffix
	/// before lowercasing, so PuzzleScene gives "puzzle".
	/// </summary>
	public static string[] SceneNames() => typeof(Host).Assembly.GetTypes()
		.Where(t => t.Name.EndsWith("Scene") && t.GetMethod("Build") != null)
		.Select(t => t.Name.Substring(0, t.Name.Length - 5).ToLowerInvariant()).ToArray();

	public static void SetScreen(int width, int height)
	{
		Screen.width = width;
		Screen.height = height;
	}

	public static void Load(string scene)
	{
		var type = SceneType(scene) ?? throw new ArgumentException("unknown scene " + scene + "; scenes: " + string.Join(", ", SceneNames()));
		var build = type.GetMethod("Build");
		// Build is invoked with a null target because it is static; nothing runs until Player
		// calls the delegate.
		Player.Load(() => build.Invoke(null, null));
	}

	// Runs one command; print runs no frame and returns the hierarchy, the others return null.
	public static string Run(string command)
	{
		// Empty entries are dropped, so repeated spaces are harmless and a blank line returns
		// null.
		var words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return null;
		// Invariant culture makes "1.5" parse the same under every locale.
		float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		switch (words[0])
		{
			case "down":
			case "move":
			case "up":
				Input.SetMousePosition(new Vector3(Number(1), Number(2), 0));
				// "move" leaves the button as it was; "down 100 200" moves the mouse, then presses
				// button 0.
				if (words[0] != "move") Input.SetMouseButton(0, words[0] == "down");
				Player.Frame();
				return null;
			case "frames":
				Player.Frames(int.Parse(words[1]));
				return null;
			case "click":
				// The remaining words are joined again, so object names may contain spaces.
				Pointer(() => Find(string.Join(" ", words.Skip(1))).GetComponent<Button>().onClick.Invoke());
				Player.Frame();
				return null;
			case "press":
				// Each handler is wrapped separately, so one that throws does not stop the others.
				foreach (var handler in Find(string.Join(" ", words.Skip(1))).GetComponents<IPointerDownHandler>()) Pointer(() => handler.OnPointerDown(new PointerEventData(null)));
				Player.Frame();
				return null;
			case "release":
				foreach (var handler in Find(string.Join(" ", words.Skip(1))).GetComponents<IPointerUpHandler>()) Pointer(() => handler.OnPointerUp(new PointerEventData(null)));
				Player.Frame();
				return null;
			case "print":
				var text = new StringBuilder();
				foreach (var root in Player.RootObjects()) Print(root.transform, 0, text);
				return text.ToString();
		}
		throw new ArgumentException("unknown command " + words[0]);
	}

	// As Unity's event system does, a handler's exception is logged and the frame goes on.
	static void Pointer(Action handler)
	{
		try { handler(); }
		catch (Exception e) { Debug.LogException(e); }
	}

	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

	static void Print(Transform t, int depth, StringBuilder text)
	{
		// An inactive object is skipped together with its whole subtree.
		if (!t.gameObject.activeSelf) return;
		text.Append(new string(' ', depth * 2)).Append(t.name).Append(" pos=").Append(t.position).Append(" scale=").Append(t.localScale);
		if (t.rotation != Quaternion.identity) text.Append(" rot=").Append(t.eulerAngles);
		if (t is RectTransform rt) text.Append(" anchored=").Append(rt.anchoredPosition).Append(" size=").Append(rt.sizeDelta);
		if (t.GetComponent<Text>() is Text label) text.Append(" text=\"").Append(label.text).Append('"');
		if (t.GetComponent<Renderer>()?.sharedMaterial is Material material && material.mainTexture is Texture texture)
			text.Append(" texture=").Append(texture.name).Append(" offset=").Append(material.mainTextureOffset).Append(" tiling=").Append(material.mainTextureScale);
		if (t.GetComponent<CanvasGroup>() is CanvasGroup group) text.Append(" alpha=").Append(group.alpha.ToString("0.00", CultureInfo.InvariantCulture));
		text.Append('\n');
		foreach (Transform child in t) Print(child, depth + 1, text);
	}
}
