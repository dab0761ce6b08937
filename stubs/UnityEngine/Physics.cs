// Stand-in for Unity's physics: box colliders, triggers, raycasts and the CharacterController, on axis-aligned boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
		/// <summary>
		/// Any collider that is not a BoxCollider or CharacterController has no volume in this
		/// stub: its box is the single point at its transform's position.
		/// </summary>
		internal virtual void Box(out Vector3 min, out Vector3 max) { min = max = transform.position; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override void Box(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				// The box is the axis-aligned bounds of the eight rotated corners, so a rotated
				// box collides as a larger upright box, unlike Unity, which tests the oriented
				// box.
				var p = transform.TransformPoint(center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1)));
				min = Vector3.Min(min, p);
				max = Vector3.Max(max, p);
			}
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	public class CharacterController : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public bool isGrounded;
		public CollisionFlags collisionFlags;

		internal override void Box(out Vector3 min, out Vector3 max)
		{
			var c = transform.position + center;
			// The capsule is treated as an upright box of half-size radius, half the height and
			// radius, unlike Unity, which collides with the rounded capsule.
			var h = new Vector3(radius, Math.Max(height / 2, radius), radius);
			min = c - h; max = c + h;
		}

		// Moves by motion, one axis at a time, stopping at the faces of solid boxes.
		public CollisionFlags Move(Vector3 motion)
		{
			isGrounded = false;
			collisionFlags = CollisionFlags.None;
			var solids = Physics.Live().Where(c => !c.isTrigger && c != this && c.gameObject != gameObject).ToList();
			Vector3 done = Vector3.zero;
			for (int axis = 1; axis < 4; axis++)
			{
				int a = axis % 3;
				float d = motion[a];
				if (d == 0) continue;
				Box(out var min, out var max);
				min += done; max += done;
				foreach (var s in solids)
				{
					s.Box(out var smin, out var smax);
					if (!Overlap(min, max, smin, smax, a)) continue;
					if (d > 0 && max[a] <= smin[a] + 1e-4f) d = Math.Min(d, smin[a] - max[a]);
					if (d < 0 && min[a] >= smax[a] - 1e-4f) d = Math.Max(d, smax[a] - min[a]);
				}
				if (d != motion[a]) collisionFlags |= a == 1 ? (motion[a] < 0 ? CollisionFlags.Below : CollisionFlags.Above) : CollisionFlags.Sides;
				done[a] = d;
			}
			isGrounded = (collisionFlags & CollisionFlags.Below) != 0;
			transform.position += done;
			return collisionFlags;
		}

		static bool Overlap(Vector3 min, Vector3 max, Vector3 smin, Vector3 smax, int skip)
		{
			for (int i = 0; i < 3; i++)
				if (i != skip && (max[i] <= smin[i] + 1e-4f || min[i] >= smax[i] - 1e-4f)) return false;
			return true;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		internal static IEnumerable<Collider> Live()
		{
			return Host.AllObjects().Where(o => o.active).SelectMany(o => o.components.OfType<Collider>()).Where(c => c && c.enabled).ToList();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = -5)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			var dir = direction.normalized;
			foreach (var c in Live())
			{
				// Layer 2 is skipped even when layerMask includes it, unlike Unity, where only the
				// mask decides.
				if (c.gameObject.layer == 2 || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
				c.Box(out var min, out var max);
				float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(dir[i]) < 1e-8f) { if (origin[i] < min[i] || origin[i] > max[i]) tmax = -1; continue; }
					float t1 = (min[i] - origin[i]) / dir[i], t2 = (max[i] - origin[i]) / dir[i];
					tmin = Math.Max(tmin, Math.Min(t1, t2));
					tmax = Math.Min(tmax, Math.Max(t1, t2));
				}
				// A ray that starts inside a collider does not hit it.
				if (tmax < tmin || tmin < 0 || tmin > distance || tmin >= hitInfo.distance) continue;
				hitInfo = new RaycastHit { collider = c, distance = tmin, point = origin + dir * tmin };
			}
			return hitInfo.collider != null;
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, distance);
		}

		// Trigger messages between triggers and CharacterControllers or objects with a Rigidbody.
		internal static void Triggers()
		{
			var all = Live();
			var movers = all.Where(c => !c.isTrigger && (c is CharacterController || c.attachedRigidbody)).ToList();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var t in all.Where(c => c.isTrigger))
				foreach (var m in movers)
				{
					if (m.gameObject == t.gameObject) continue;
					t.Box(out var a0, out var a1);
					m.Box(out var b0, out var b1);
					if (a0.x <= b1.x && a1.x >= b0.x && a0.y <= b1.y && a1.y >= b0.y && a0.z <= b1.z && a1.z >= b0.z) now.Add((t, m));
				}
			foreach (var p in touching.Where(p => !now.Contains(p)).ToList()) Message(p, "OnTriggerExit");
			foreach (var p in now)
			{
				if (!touching.Contains(p)) Message(p, "OnTriggerEnter");
				Message(p, "OnTriggerStay");
			}
			touching = now;
		}

		static void Message((Collider t, Collider m) p, string name)
		{
			if (!p.t || !p.m) return;
			foreach (var b in p.t.gameObject.components.OfType<MonoBehaviour>().ToList()) if (b.enabled) Host.Send(b, name, p.m);
			foreach (var b in p.m.gameObject.components.OfType<MonoBehaviour>().ToList()) if (b.enabled) Host.Send(b, name, p.t);
		}
	}
}
