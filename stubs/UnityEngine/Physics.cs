// Stand-in for the Unity engine (UnityEngine): colliders, Rigidbody, raycasts and trigger messages. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		// the world shape: a sphere (c, r) or an axis-aligned box (c, half size h)
		[NonSerialized] internal Vector3 c, h;
		[NonSerialized] internal float r;
		[NonSerialized] internal bool sphere = true;

		internal virtual void Place() { c = transform.position; r = 0f; }

		internal Vector3 WorldPoint(Vector3 local, out Vector3 scale)
		{
			scale = Vector3.one;
			for (Transform t = transform; t != null; t = t.parent) {
				Vector3 s = t.localScale;
				scale = new Vector3(scale.x * s.x, scale.y * s.y, scale.z * s.z);
			}
			return transform.position + transform.rotation * new Vector3(local.x * scale.x, local.y * scale.y, local.z * scale.z);
		}

		internal Rigidbody Body()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				Rigidbody b = t.GetComponent<Rigidbody>();
				if (b != null)
					return b;
			}
			return null;
		}

		// distance along the ray to where it enters the shape; no hit from inside
		internal bool Cast(Ray ray, out float distance)
		{
			Vector3 o = ray.origin, d = ray.direction;
			distance = 0f;
			if (sphere) {
				Vector3 m = o - c;
				float b = Vector3.Dot(m, d), q = Vector3.Dot(m, m) - r * r, disc = b * b - q;
				if (q <= 0f || b > 0f || disc < 0f)
					return false;
				distance = -b - Mathf.Sqrt(disc);
				return true;
			}
			Vector3 lo = c - h, hi = c + h;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++) {
				float oi = At(o, i), di = At(d, i);
				if (Mathf.Abs(di) < 1e-8f) {
					if (oi < At(lo, i) || oi > At(hi, i))
						return false;
					continue;
				}
				float t1 = (At(lo, i) - oi) / di, t2 = (At(hi, i) - oi) / di;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far && near >= 0f;
		}

		static float At(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

		internal bool Overlaps(Collider o)
		{
			if (sphere && o.sphere)
				return (c - o.c).sqrMagnitude < (r + o.r) * (r + o.r);
			if (sphere || o.sphere) {
				Collider s = sphere ? this : o, b = sphere ? o : this;
				Vector3 p = new Vector3(Math.Clamp(s.c.x, b.c.x - b.h.x, b.c.x + b.h.x), Math.Clamp(s.c.y, b.c.y - b.h.y, b.c.y + b.h.y), Math.Clamp(s.c.z, b.c.z - b.h.z, b.c.z + b.h.z));
				return (p - s.c).sqrMagnitude < s.r * s.r;
			}
			return Mathf.Abs(c.x - o.c.x) < h.x + o.h.x && Mathf.Abs(c.y - o.c.y) < h.y + o.h.y && Mathf.Abs(c.z - o.c.z) < h.z + o.h.z;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		public Vector3 center;

		internal override void Place()
		{
			Vector3 s;
			c = WorldPoint(center, out s);
			r = radius * Math.Max(Mathf.Abs(s.x), Math.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			sphere = true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		internal override void Place()
		{
			Vector3 s;
			c = WorldPoint(center, out s);
			h = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) * 0.5f;
			sphere = false;
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		static bool[,] ignored = new bool[32, 32];
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>(new PairComparer());

		class PairComparer : IEqualityComparer<(Collider, Collider)>
		{
			public bool Equals((Collider, Collider) a, (Collider, Collider) b) { return ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2); }
			public int GetHashCode((Collider, Collider) p) { return RuntimeHelpers.GetHashCode(p.Item1) * 31 + RuntimeHelpers.GetHashCode(p.Item2); }
		}

		static List<Collider> Enabled()
		{
			List<Collider> list = World.ActiveComponents<Collider>().FindAll(c => c.enabled);
			foreach (Collider c in list)
				c.Place();
			return list;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			foreach (Collider c in Enabled()) {
				float d;
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Cast(ray, out d) && d <= distance) {
					distance = d;
					hitInfo.collider = c;
					hitInfo.distance = d;
					hitInfo.point = ray.origin + ray.direction * d;
				}
			}
			return hitInfo.collider != null;
		}

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			ignored[layer1, layer2] = ignored[layer2, layer1] = ignore;
		}

		// triggers: overlapping pairs, one a trigger, one with a Rigidbody on itself or above
		internal static void Step()
		{
			List<Collider> list = Enabled();
			List<Rigidbody> bodies = list.ConvertAll(c => c.Body());
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>(new PairComparer());
			List<(Collider, Collider, string)> messages = new List<(Collider, Collider, string)>();
			for (int i = 0; i < list.Count; i++)
				for (int j = i + 1; j < list.Count; j++) {
					Collider a = list[i], b = list[j];
					Rigidbody ba = bodies[i], bb = bodies[j];
					if (!(a.isTrigger || b.isTrigger) || (ba == null && bb == null) || ReferenceEquals(ba, bb)
						|| ignored[a.gameObject.layer, b.gameObject.layer] || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					now.Add((b, a));
					messages.Add((a, b, contacts.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter"));
				}
			contacts = now;
			foreach ((Collider a, Collider b, string message) in messages)
				if (a != null && b != null) {
					World.SendMessageTo(a.gameObject, message, b);
					World.SendMessageTo(b.gameObject, message, a);
				}
		}

		internal static void Reset()
		{
			ignored = new bool[32, 32];
			contacts.Clear();
		}
	}
}
