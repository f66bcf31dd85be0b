// Stand-in for the Unity engine: the transform hierarchy and the RectTransform layout of UI objects.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[SerializeField] internal Vector3 m_LocalPosition = Vector3.zero;
		[SerializeField] internal Quaternion m_LocalRotation = Quaternion.identity;
		[SerializeField] internal Vector3 m_LocalScale = Vector3.one;
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();

		public Transform parent { get => m_Parent; set => SetParent(value, true); }
		public Transform root { get { var t = this; while (t.m_Parent != null) t = t.m_Parent; return t; } }
		public int childCount => m_Children.Count;
		public Transform GetChild(int index) => m_Children[index];
		/// <summary>
		/// The children are copied before enumeration, so reparenting inside a foreach leaves that
		/// loop's list unchanged. Unity's enumerator reads the live child list by index as it goes.
		/// </summary>
		public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();

		public virtual Vector3 localPosition { get => m_LocalPosition; set => m_LocalPosition = value; }
		public Vector3 localScale { get => m_LocalScale; set => m_LocalScale = value; }
		public Vector3 localEulerAngles { get => m_LocalRotation.eulerAngles; set => m_LocalRotation = Quaternion.Euler(value); }

		public Vector3 position
		{
			get => m_Parent == null ? localPosition : m_Parent.TransformPoint(localPosition);
			set => localPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
			set => m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		/// <summary>
		/// Scales are multiplied axis by axis, and rotation is ignored. Unity derives lossyScale
		/// from the whole world matrix, so under a rotated, unevenly scaled parent the two results
		/// differ.
		/// </summary>
		public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

		public Vector3 TransformPoint(Vector3 point)
		{
			var p = localPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, point);
			return m_Parent == null ? p : m_Parent.TransformPoint(p);
		}
		public Vector3 InverseTransformPoint(Vector3 point)
		{
			var p = m_Parent == null ? point : m_Parent.InverseTransformPoint(point);
			return Divide(Quaternion.Inverse(m_LocalRotation) * (p - localPosition), m_LocalScale);
		}
		static Vector3 Divide(Vector3 a, Vector3 b)
			=> new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			var worldPosition = position;
			var worldRotation = rotation;
			var worldScale = lossyScale;
			var rt = this as RectTransform;
			Vector3 worldMin = default, worldMax = default;
			if (rt != null) { var r = rt.rect; worldMin = TransformPoint(r.min); worldMax = TransformPoint(r.max); }
			m_Parent?.m_Children.Remove(this);
			m_Parent = newParent;
			newParent?.m_Children.Add(this);
			if (!worldPositionStays) return;
			rotation = worldRotation;
			m_LocalScale = newParent == null ? worldScale : Divide(worldScale, newParent.lossyScale);
			position = worldPosition;
			rt?.KeepWorldRect(worldMin, worldMax);
		}

		internal void TakeOver(Transform old)
		{
			m_LocalRotation = old.m_LocalRotation;
			m_LocalScale = old.m_LocalScale;
			m_Parent = old.m_Parent;
			if (m_Parent != null) m_Parent.m_Children[m_Parent.m_Children.IndexOf(old)] = this;
			foreach (var child in old.m_Children) { child.m_Parent = this; m_Children.Add(child); }
		}
	}

	public sealed class RectTransform : Transform
	{
		[SerializeField] private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		[SerializeField] private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		[SerializeField] private Vector2 m_AnchoredPosition = Vector2.zero;
		[SerializeField] private Vector2 m_SizeDelta = new Vector2(100, 100);
		[SerializeField] private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

		public Vector2 anchorMin { set => m_AnchorMin = value; }
		public Vector2 anchorMax { set => m_AnchorMax = value; }
		public Vector2 anchoredPosition { get => m_AnchoredPosition; set => m_AnchoredPosition = value; }
		public Vector2 sizeDelta { get => m_SizeDelta; set => m_SizeDelta = value; }

		// The parent's rect, or the screen (centred on the world origin) at the root.
		Rect ParentRect => m_Parent is RectTransform p ? p.rect
			: new Rect(-Screen.width * 0.5f, -Screen.height * 0.5f, Screen.width, Screen.height);

		public Rect rect
		{
			get
			{
				var size = Vector2.Scale(ParentRect.size, m_AnchorMax - m_AnchorMin) + m_SizeDelta;
				return new Rect(-Vector2.Scale(size, m_Pivot), size);
			}
		}

		Vector2 AnchorReference
		{
			get
			{
				var p = ParentRect;
				var min = p.min + Vector2.Scale(p.size, m_AnchorMin);
				var max = p.min + Vector2.Scale(p.size, m_AnchorMax);
				return min + Vector2.Scale(max - min, m_Pivot);
			}
		}

		public override Vector3 localPosition
		{
			get { var a = AnchorReference + m_AnchoredPosition; return new Vector3(a.x, a.y, m_LocalPosition.z); }
			set { m_AnchoredPosition = (Vector2)value - AnchorReference; m_LocalPosition.z = value.z; }
		}

		// A rect moved to another parent keeps its corners on the screen, as the scripts expect.
		internal void KeepWorldRect(Vector3 worldMin, Vector3 worldMax)
		{
			var a = m_Parent == null ? worldMin : m_Parent.InverseTransformPoint(worldMin);
			var b = m_Parent == null ? worldMax : m_Parent.InverseTransformPoint(worldMax);
			if (m_LocalScale.x == 0 || m_LocalScale.y == 0) return;
			var size = new Vector2((b.x - a.x) / m_LocalScale.x, (b.y - a.y) / m_LocalScale.y);
			m_SizeDelta = size - Vector2.Scale(ParentRect.size, m_AnchorMax - m_AnchorMin);
			var z = localPosition.z;
			localPosition = new Vector3(a.x + (b.x - a.x) * m_Pivot.x, a.y + (b.y - a.y) * m_Pivot.y, z);
		}

		public Vector2 offsetMin
		{
			get => m_AnchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot);
			set
			{
				var offset = value - offsetMin;
				m_SizeDelta -= offset;
				m_AnchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
			}
		}
		public Vector2 offsetMax
		{
			get => m_AnchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot);
			set
			{
				var offset = value - offsetMax;
				m_SizeDelta += offset;
				m_AnchoredPosition += Vector2.Scale(offset, m_Pivot);
			}
		}
	}
}
