// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		[SerializeField] private string m_Name = "";
		internal bool m_Destroyed;

		public virtual string name { get => m_Name; set => m_Name = value; }

		// A destroyed object compares equal to null, as in Unity.
		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static T Instantiate<T>(T original) where T : Object => (T)Player.Clone(original, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
			=> (T)Player.Clone(original, position, rotation);

		public static void Destroy(Object obj) => Player.QueueDestroy(obj);
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		public GameObject gameObject => m_GameObject;
		public Transform transform => m_GameObject.transform;
		public override string name { get => m_GameObject.name; set => m_GameObject.name = value; }

		public T GetComponent<T>() => m_GameObject.GetComponent<T>();
		public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
		public Component GetComponent(string type) => m_GameObject.GetComponent(type);
		public T[] GetComponentsInChildren<T>() => m_GameObject.GetComponentsInChildren<T>();
	}

	public class Behaviour : Component
	{
		[SerializeField] private bool m_Enabled = true;
		/// <summary>
		/// Read-only here, so a behaviour cannot be switched off, unlike Unity, where enabled can
		/// be set.
		/// </summary>
		public bool enabled => m_Enabled;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started;
		public static void print(object message) => Debug.Log(message);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Active = true;
		internal bool m_Prefab;
		/// <summary>
		/// A plain field: any string is accepted, while Unity throws when given a tag that is not
		/// defined.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Player.Register(this);
		}

		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
		}

		public Transform transform => (Transform)m_Components[0];
		public bool activeSelf => m_Active;
		public bool activeInHierarchy => m_Active && !m_Destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		// Prefabs are kept out of the scene: no messages, no frames, not found by Find.
		internal bool InScene => !m_Destroyed && !transform.root.gameObject.m_Prefab;

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			m_Active = value;
			if (!was && activeInHierarchy) Player.AwakeHierarchy(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			if (c is Transform t)
			{
				// A RectTransform takes the place of the plain Transform, keeping the hierarchy.
				t.TakeOver(transform);
				c.m_GameObject = this;
				m_Components[0] = c;
				return c;
			}
			Attach(c);
			Player.ApplyDefaults(c, 0);
			if (c is MonoBehaviour mb && !Player.Loading && InScene && activeInHierarchy) Player.Awake(mb);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (var c in m_Components) if (c is T t && !c.m_Destroyed) return t;
			return default;
		}
		public Component GetComponent(Type type)
		{
			foreach (var c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (var c in m_Components)
				for (var t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == type && !c.m_Destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (var c in m_Components) if (c is T t && !c.m_Destroyed) found.Add(t);
			return found.ToArray();
		}
		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			foreach (var go in Player.Hierarchy(this, true))
				foreach (var c in go.m_Components) if (c is T t && !c.m_Destroyed) found.Add(t);
			return found.ToArray();
		}
		public Component[] GetComponentsInChildren(Type type)
		{
			var found = new List<Component>();
			foreach (var go in Player.Hierarchy(this, true))
				foreach (var c in go.m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) found.Add(c);
			return found.ToArray();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			if (!Deliver(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool any = false;
			foreach (var go in Player.Hierarchy(this, false)) any |= Deliver(go, methodName, value);
			if (!any && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		static bool Deliver(GameObject go, string methodName, object value)
		{
			if (!go.activeInHierarchy) return false;
			bool any = false;
			foreach (var c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.m_Destroyed) continue;
				var m = Player.FindMethod(c.GetType(), methodName, value == null ? -1 : 1);
				if (m == null) continue;
				any = true;
				var args = m.GetParameters().Length == 0 ? null : new[] { value };
				Player.Call(c, m, args);
			}
			return any;
		}

		/// <summary>
		/// Compares the whole name only, while Unity reads a name holding '/' as a path down the
		/// hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (var go in Player.Objects())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
	}
}
