// Stand-in for the Unity engine: cameras and their rays, renderers, materials, shaders, textures,
// text assets, the GUI texture, the animator's parameters and the canvas group's alpha.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		[SerializeField] private bool m_Orthographic;
		[SerializeField] private float m_OrthographicSize = 5;
		[SerializeField] private float m_FieldOfView = 60;
		[SerializeField] private float m_NearClipPlane = 0.3f;
		public bool orthographic { set => m_Orthographic = value; }
		public float orthographicSize { get => m_OrthographicSize; set => m_OrthographicSize = value; }
		public float fieldOfView => m_FieldOfView;
		public float aspect => Screen.width / (float)Screen.height;

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (var go in Player.Objects())
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}

		// Screen pixels count from the bottom left; the ray starts on the near plane.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float x = position.x / Screen.width * 2 - 1, y = position.y / Screen.height * 2 - 1;
			var rotation = transform.rotation;
			if (m_Orthographic)
			{
				var offset = new Vector3(x * m_OrthographicSize * aspect, y * m_OrthographicSize, m_NearClipPlane);
				return new Ray(transform.position + rotation * offset, rotation * Vector3.forward);
			}
			float tan = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
			var direction = rotation * new Vector3(x * tan * aspect, y * tan, 1);
			return new Ray(transform.position + direction * m_NearClipPlane, direction);
		}
	}

	public class Renderer : Component
	{
		[SerializeField] private Material m_Material;
		private bool m_Instanced;
		public Material sharedMaterial { get => m_Material; set { m_Material = value; m_Instanced = false; } }

		// The renderer's own copy of its shared material, made on first use.
		public Material material
		{
			get
			{
				if (!m_Instanced && m_Material != null) m_Material = new Material(m_Material);
				m_Instanced = true;
				return m_Material;
			}
			set => sharedMaterial = value;
		}

		// The world box of a unit cube at the transform.
		public Bounds bounds
		{
			get
			{
				// Unity takes a renderer's bounds from its mesh. Here every renderer gets the same
				// unit cube, whatever its mesh or its type.
				var b = new Bounds(transform.position, Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f)));
				return b;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		public static Shader Find(string name)
		{
			// Any name gives a shader: an unknown name makes a new one and caches it. Unity's
			// Shader.Find returns null when no shader has that name.
			if (!s_Shaders.TryGetValue(name, out var shader)) s_Shaders[name] = shader = new Shader { name = name };
			return shader;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> m_Offsets = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Vector2> m_Scales = new Dictionary<string, Vector2>();
		public Shader shader { get; set; }

		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			foreach (var p in source.m_Textures) m_Textures[p.Key] = p.Value;
			foreach (var p in source.m_Offsets) m_Offsets[p.Key] = p.Value;
			foreach (var p in source.m_Scales) m_Scales[p.Key] = p.Value;
		}

		public void SetTexture(string name, Texture value) => m_Textures[name] = value;
		public Texture GetTexture(string name) => m_Textures.TryGetValue(name, out var t) ? t : null;
		public void SetTextureOffset(string name, Vector2 value) => m_Offsets[name] = value;
		public Vector2 GetTextureOffset(string name) => m_Offsets.TryGetValue(name, out var v) ? v : Vector2.zero;
		public void SetTextureScale(string name, Vector2 value) => m_Scales[name] = value;
		public Vector2 GetTextureScale(string name) => m_Scales.TryGetValue(name, out var v) ? v : Vector2.one;
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public Vector2 mainTextureOffset => GetTextureOffset("_MainTex");
		public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class GUITexture : Behaviour
	{
		[SerializeField] private Rect m_PixelInset;
		public Rect pixelInset { get => m_PixelInset; set => m_PixelInset = value; }
	}

	public class CanvasGroup : Behaviour
	{
		[SerializeField] private float m_Alpha = 1;
		public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
	}

	public struct AnimatorStateInfo
	{
		internal string m_Name;
		public bool IsName(string name) => m_Name == name;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_Parameters = new Dictionary<string, object>();
		string m_State = "";

		public void SetInteger(string name, int value) => m_Parameters[name] = value;
		public void SetFloat(string name, float value) => m_Parameters[name] = value;
		public void SetBool(string name, bool value) => m_Parameters[name] = value;
		public int GetInteger(string name) => m_Parameters.TryGetValue(name, out var v) ? (int)v : 0;
		public float GetFloat(string name) => m_Parameters.TryGetValue(name, out var v) ? (float)v : 0;
		public bool GetBool(string name) => m_Parameters.TryGetValue(name, out var v) && (bool)v;

		// There is no animation to blend here: the cross-fade makes the named state the current one.
		public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = float.NegativeInfinity)
			=> m_State = stateName;
		/// <summary>
		/// The layer index is ignored, so every layer reports the one state set by the last
		/// CrossFade. Unity keeps a separate state for each layer.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { m_Name = m_State };
	}
}
