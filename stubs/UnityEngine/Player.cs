// Stand-in for the Unity engine: the player loop (scene load, frames, messages, destroys) and the
// serializer (default values and Instantiate's deep copy with references remapped to the copies).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		static readonly List<GameObject> s_Objects = new List<GameObject>();
		static readonly List<Object> s_DestroyQueue = new List<Object>();
		static readonly Dictionary<(Type, string, int), MethodInfo> s_Methods = new Dictionary<(Type, string, int), MethodInfo>();
		static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

		// While a scene loads, Awake waits until every object of the scene is built and set up.
		public static bool Loading { get; private set; }

		public static void Load(Action build)
		{
			Reset();
			Loading = true;
			try { build(); }
			finally { Loading = false; }
			foreach (var go in Objects()) if (go.activeInHierarchy) AwakeObject(go);
		}

		public static void Reset()
		{
			foreach (var go in s_Objects)
			{
				go.m_Destroyed = true;
				foreach (var c in go.m_Components) c.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_DestroyQueue.Clear();
			Time.Reset();
			Input.Reset();
		}

		// An object made here stays out of the scene, like a prefab asset: Instantiate makes live copies.
		public static GameObject Prefab(string name)
		{
			var go = new GameObject(name);
			go.m_Prefab = true;
			return go;
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Frame();
		}

		public static void Frame()
		{
			Time.Advance();
			for (int pass = 0; pass < 8; pass++)
			{
				bool any = false;
				foreach (var mb in Behaviours())
				{
					if (mb.m_Started || !Live(mb)) continue;
					mb.m_Started = true;
					any = true;
					Send(mb, "Start");
				}
				if (!any) break;
			}
			// FixedUpdate is sent exactly once per frame, followed by one physics step. Unity runs
			// as many fixed steps as the elapsed time needs, which can be none or several in a
			// frame.
			Run("FixedUpdate");
			foreach (var go in Objects())
				if (go.activeInHierarchy)
					foreach (var rb in go.m_Components.OfType<Rigidbody>().ToArray()) rb.Step(Time.fixedDeltaTime);
			Run("Update");
			// OnGUI is sent once per frame here, while Unity sends it once per GUI event, at least
			// for layout and repaint. LateUpdate is never sent, though Unity sends it after Update
			// every frame.
			Run("OnGUI");
			FlushDestroys();
			Input.EndFrame();
		}

		static void Run(string message)
		{
			foreach (var mb in Behaviours())
				if (mb.m_Started && Live(mb)) Send(mb, message);
		}

		static bool Live(MonoBehaviour mb) => !mb.m_Destroyed && mb.enabled && mb.m_GameObject.activeInHierarchy;

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (var go in Objects())
				if (go.activeInHierarchy)
					foreach (var c in go.m_Components)
						if (c is MonoBehaviour mb && mb.m_Awoken) list.Add(mb);
			return list;
		}

		internal static void Register(GameObject go) => s_Objects.Add(go);

		public static GameObject[] RootObjects() => Objects().Where(go => go.transform.parent == null).ToArray();

		internal static IEnumerable<GameObject> Objects()
		{
			foreach (var go in s_Objects.ToArray()) if (go.InScene) yield return go;
		}

		// The object and its descendants, parents first; activeOnly leaves out inactive branches.
		internal static IEnumerable<GameObject> Hierarchy(GameObject root, bool includeInactive)
		{
			if (!includeInactive && !root.m_Active) yield break;
			yield return root;
			foreach (var child in root.transform.m_Children.ToArray())
				foreach (var go in Hierarchy(child.gameObject, includeInactive)) yield return go;
		}

		internal static void Awake(MonoBehaviour mb)
		{
			if (mb.m_Awoken) return;
			mb.m_Awoken = true;
			// Only Awake is sent. Unity follows Awake with OnEnable for an enabled script, which
			// this stub never sends, here or on load.
			Send(mb, "Awake");
		}

		static void AwakeObject(GameObject go)
		{
			foreach (var c in go.m_Components.ToArray())
				if (c is MonoBehaviour mb && !c.m_Destroyed) Awake(mb);
		}

		internal static void AwakeHierarchy(GameObject root)
		{
			if (Loading || !root.InScene) return;
			foreach (var go in Hierarchy(root, false).ToArray()) AwakeObject(go);
		}

		static void Send(Component c, string message)
		{
			var m = FindMethod(c.GetType(), message, 0);
			if (m != null) Call(c, m, null);
		}

		internal static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			if (s_Methods.TryGetValue(key, out var found)) return found;
			for (var t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				var candidates = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).ToArray();
				found = candidates.FirstOrDefault(m => m.GetParameters().Length == Math.Max(argCount, 0))
					?? (argCount < 0 ? candidates.FirstOrDefault() : null)
					?? (argCount > 0 ? candidates.FirstOrDefault(m => m.GetParameters().Length == 0) : null);
			}
			return s_Methods[key] = found;
		}

		// A script's exception is logged and the frame goes on, as in Unity.
		internal static void Call(object target, MethodInfo method, object[] args)
		{
			try { method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { Debug.LogException(e); }
		}

		internal static void QueueDestroy(Object obj)
		{
			if (obj && !s_DestroyQueue.Contains(obj)) s_DestroyQueue.Add(obj);
		}

		static void FlushDestroys()
		{
			while (s_DestroyQueue.Count > 0)
			{
				var batch = s_DestroyQueue.ToArray();
				s_DestroyQueue.Clear();
				foreach (var obj in batch)
				{
					if (!obj) continue;
					if (obj is GameObject go) DestroyObject(go);
					else if (obj is Component c && !(c is Transform)) DestroyComponent(c);
				}
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb && mb.m_Awoken) Send(mb, "OnDestroy");
			c.m_Destroyed = true;
			c.m_GameObject.m_Components.Remove(c);
		}

		static void DestroyObject(GameObject root)
		{
			var all = Hierarchy(root, true).ToArray();
			foreach (var go in all)
				foreach (var c in go.m_Components.ToArray())
					if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) Send(mb, "OnDestroy");
			root.transform.m_Parent?.m_Children.Remove(root.transform);
			root.transform.m_Parent = null;
			foreach (var go in all)
			{
				go.m_Destroyed = true;
				foreach (var c in go.m_Components) c.m_Destroyed = true;
				s_Objects.Remove(go);
			}
		}

		// ---- The serializer ----

		static FieldInfo[] SerializedFields(Type type)
		{
			if (s_Fields.TryGetValue(type, out var fields)) return fields;
			var list = new List<FieldInfo>();
			for (var t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && IsSerializable(f.FieldType))
						list.Add(f);
			return s_Fields[type] = list.ToArray();
		}

		static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

		static bool IsSerializableClass(Type t)
			=> t.IsClass && !t.IsAbstract && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && t != typeof(string)
				&& !t.IsArray && !IsList(t) && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null;

		static bool IsSerializable(Type t)
			=> t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsArray && t.GetArrayRank() == 1 && IsSerializable(t.GetElementType()))
				|| (IsList(t) && IsSerializable(t.GetGenericArguments()[0])) || IsSerializableClass(t);

		// Null arrays, lists and strings become empty, and null [Serializable] class fields new instances.
		internal static void ApplyDefaults(object target, int depth)
		{
			foreach (var f in SerializedFields(target.GetType()))
			{
				var t = f.FieldType;
				var value = f.GetValue(target);
				if (value == null)
				{
					if (t == typeof(string)) f.SetValue(target, "");
					else if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
					else if (IsList(t)) f.SetValue(target, Activator.CreateInstance(t));
					else if (IsSerializableClass(t) && depth < 7)
					{
						value = Activator.CreateInstance(t);
						ApplyDefaults(value, depth + 1);
						f.SetValue(target, value);
					}
				}
				else if (IsSerializableClass(t) && depth < 7) ApplyDefaults(value, depth + 1);
			}
		}

		static void CopyFields(object source, object target, Dictionary<Object, Object> map, int depth)
		{
			foreach (var f in SerializedFields(source.GetType()))
				f.SetValue(target, CopyValue(f.GetValue(source), map, depth));
		}

		static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
		{
			switch (value)
			{
				case null: return null;
				case Object o: return map.TryGetValue(o, out var copy) ? copy : o;
				case string _: return value;
				case Array array:
					var newArray = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
					for (int i = 0; i < array.Length; i++) newArray.SetValue(CopyValue(array.GetValue(i), map, depth), i);
					return newArray;
				case IList list when IsList(value.GetType()):
					var newList = (IList)Activator.CreateInstance(value.GetType());
					foreach (var item in list) newList.Add(CopyValue(item, map, depth));
					return newList;
			}
			if (value.GetType().IsValueType || depth > 10) return value;
			var instance = Activator.CreateInstance(value.GetType());
			CopyFields(value, instance, map, depth + 1);
			return instance;
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			var sourceRoot = original as GameObject ?? ((Component)original).gameObject;
			var sources = Hierarchy(sourceRoot, true).ToArray();
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<(Component, Component)>();
			foreach (var source in sources)
			{
				var copy = new GameObject(source.name) { tag = source.tag };
				copy.m_Active = source.m_Active;
				map[source] = copy;
				foreach (var c in source.m_Components)
				{
					if (c.m_Destroyed) continue;
					Component target;
					if (c is Transform)
					{
						target = copy.transform;
						if (c is RectTransform) target = copy.AddComponent<RectTransform>();
					}
					else
					{
						target = (Component)Activator.CreateInstance(c.GetType(), true);
						copy.Attach(target);
					}
					map[c] = target;
					pairs.Add((c, target));
				}
				if (source != sourceRoot)
				{
					var parent = ((GameObject)map[source.transform.parent.gameObject]).transform;
					copy.transform.m_Parent = parent;
					parent.m_Children.Add(copy.transform);
				}
			}
			foreach (var (source, target) in pairs)
			{
				CopyFields(source, target, map, 0);
				ApplyDefaults(target, 0);
			}
			var root = (GameObject)map[sourceRoot];
			root.name = sourceRoot.name + "(Clone)";
			if (position.HasValue) root.transform.position = position.Value;
			if (rotation.HasValue) root.transform.rotation = rotation.Value;
			AwakeHierarchy(root);
			return map[original];
		}
	}
}
