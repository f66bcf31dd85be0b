// Stand-in for the Unity engine: box colliders, ray casts, the character controller and rigidbodies.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public float distance { get; set; }
	}

	public abstract class Collider : Component
	{
		[SerializeField] private bool m_Enabled = true;
		/// <summary>
		/// Read-only here, unlike Unity, where a collider's enabled can be set.
		/// </summary>
		public bool enabled => m_Enabled;

		// The collider's box in its own (rotated, scaled) space.
		internal abstract void LocalBox(out Vector3 center, out Vector3 size);

		internal bool Live => enabled && !m_Destroyed && gameObject.activeInHierarchy && gameObject.InScene;

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default;
			if (!Live) return false;
			LocalBox(out var center, out var size);
			var origin = transform.InverseTransformPoint(ray.origin);
			var direction = transform.InverseTransformPoint(ray.origin + ray.direction) - origin;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int a = 0; a < 3; a++)
			{
				float min = center[a] - size[a] * 0.5f, max = center[a] + size[a] * 0.5f;
				if (Math.Abs(direction[a]) < 1e-9f)
				{
					if (origin[a] < min || origin[a] > max) return false;
					continue;
				}
				float t1 = (min - origin[a]) / direction[a], t2 = (max - origin[a]) / direction[a];
				if (t1 > t2) (t1, t2) = (t2, t1);
				near = Math.Max(near, t1);
				far = Math.Min(far, t2);
				if (near > far) return false;
			}
			// The parameter along the local ray is the world distance, the world direction being a unit vector.
			if (near < 0 || near > maxDistance) return false;
			hitInfo = new RaycastHit { collider = this, distance = near };
			return true;
		}

		internal Bounds WorldBounds()
		{
			LocalBox(out var center, out var size);
			var bounds = new Bounds(transform.TransformPoint(center), Vector3.zero);
			for (int i = 0; i < 8; i++)
			{
				var corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
				bounds.Encapsulate(transform.TransformPoint(center + Vector3.Scale(corner, size)));
			}
			return bounds;
		}
	}

	public class BoxCollider : Collider
	{
		[SerializeField] private Vector3 m_Center = Vector3.zero;
		[SerializeField] private Vector3 m_Size = Vector3.one;
		internal override void LocalBox(out Vector3 c, out Vector3 s) { c = m_Center; s = m_Size; }
	}

	public static class Physics
	{
		internal static IEnumerable<Collider> Colliders()
		{
			foreach (var go in Player.Objects())
				if (go.activeInHierarchy)
					foreach (var c in go.m_Components)
						if (c is Collider collider && collider.Live) yield return collider;
		}

		// The nearest hit of all enabled colliders.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = default;
			bool any = false;
			foreach (var collider in Colliders())
				if (collider.Raycast(ray, out var hit, maxDistance) && (!any || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					any = true;
				}
			return any;
		}
	}

	[Flags]
	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class ControllerColliderHit
	{
		public Vector3 moveDirection { get; internal set; }
	}

	public class CharacterController : Collider
	{
		[SerializeField] private Vector3 m_Center = Vector3.zero;
		[SerializeField] private float m_Radius = 0.5f;
		[SerializeField] private float m_Height = 2f;
		public bool isGrounded { get; private set; }

		/// <summary>
		/// The controller is a box spanning the capsule, where Unity's is a capsule that also
		/// slides over slopes and steps.
		/// </summary>
		internal override void LocalBox(out Vector3 c, out Vector3 s)
		{
			c = m_Center;
			s = new Vector3(m_Radius * 2, Math.Max(m_Height, m_Radius * 2), m_Radius * 2);
		}

		// Moves one axis at a time, stopping at the boxes in the way; a stopped downward move grounds it.
		public CollisionFlags Move(Vector3 motion)
		{
			const float skin = 1e-4f;
			var flags = CollisionFlags.None;
			var hits = new List<ControllerColliderHit>();
			var self = WorldBounds();
			var others = new List<Collider>();
			foreach (var c in Physics.Colliders()) if (c != this && c.gameObject != gameObject) others.Add(c);
			var moved = Vector3.zero;
			for (int axis = 0; axis < 3; axis++)
			{
				float d = motion[axis];
				if (d == 0) continue;
				var start = new Bounds(self.center + moved, self.size);
				int first = hits.Count;
				foreach (var other in others)
				{
					var box = other.WorldBounds();
					bool across = true;
					for (int a = 0; a < 3; a++)
						if (a != axis && !(start.min[a] < box.max[a] - skin && start.max[a] > box.min[a] + skin)) across = false;
					if (!across) continue;
					float room = d > 0 ? box.min[axis] - start.max[axis] : box.max[axis] - start.min[axis];
					if (d > 0 ? room < -skin || room >= d : room > skin || room <= d) continue;
					d = d > 0 ? Math.Max(0, room) : Math.Min(0, room);
					// A nearer box stops the move first: the farther ones found before are not reached.
					hits.RemoveRange(first, hits.Count - first);
					hits.Add(new ControllerColliderHit { moveDirection = motion.normalized });
					flags |= axis != 1 ? CollisionFlags.Sides : motion.y < 0 ? CollisionFlags.Below : CollisionFlags.Above;
				}
				moved[axis] = d;
			}
			transform.position += moved;
			isGrounded = (flags & CollisionFlags.Below) != 0;
			foreach (var hit in hits) gameObject.SendMessage("OnControllerColliderHit", hit, SendMessageOptions.DontRequireReceiver);
			return flags;
		}
	}

	public enum ForceMode { VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }

		// VelocityChange, the only mode called, adds the force to the velocity as it is.
		public void AddForce(Vector3 force, ForceMode mode) => velocity += force;

		// Each fixed step moves the body by its velocity.
		internal void Step(float deltaTime)
		{
			// No gravity or collision is applied, where a Unity rigidbody falls under gravity by
			// default.
			transform.position += velocity * deltaTime;
		}
	}
}
