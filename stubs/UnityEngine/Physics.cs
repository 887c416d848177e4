// Stand-in for the Unity engine (not Unity's code): colliders with simple axis-aligned bounds
// (spheres as spheres), raycasts against them, trigger and collision messages when bounds start and
// stop overlapping, Rigidbody velocity and gravity, and CharacterController.Move that rests on ground.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		internal virtual Vector3 HalfSize { get { return Vector3.zero; } }
		internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
		internal Vector3 Extents
		{
			get { Vector3 s = transform.lossyScale; return Vector3.Scale(HalfSize, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))); }
		}
		internal bool Active { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
		internal virtual bool Contains(Vector3 p)
		{
			Vector3 d = p - WorldCenter, e = Extents;
			return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
		}
		internal virtual bool Hit(Ray ray, out float distance, out Vector3 normal)
		{
			Vector3 c = WorldCenter, e = Extents;
			float tmin = 0, tmax = float.PositiveInfinity;
			normal = Vector3.zero; distance = 0;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { c.x - e.x, c.y - e.y, c.z - e.z }, hi = { c.x + e.x, c.y + e.y, c.z + e.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				float sign = -1;
				if (t1 > t2) { float x = t1; t1 = t2; t2 = x; sign = 1; }
				if (t1 > tmin)
				{
					tmin = t1;
					normal = Vector3.zero;
					if (i == 0) normal.x = sign; else if (i == 1) normal.y = sign; else normal.z = sign;
				}
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			distance = tmin;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 HalfSize { get { return size * 0.5f; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 HalfSize { get { return new Vector3(radius, radius, radius); } }
		internal override bool Contains(Vector3 p) { return Vector3.Distance(p, WorldCenter) < Extents.x; }
		internal override bool Hit(Ray ray, out float distance, out Vector3 normal)
		{
			Vector3 oc = ray.origin - WorldCenter;
			float r = Extents.x, b = Vector3.Dot(oc, ray.direction), c = oc.sqrMagnitude - r * r, disc = b * b - c;
			distance = -b - (float)Math.Sqrt(Math.Max(disc, 0));
			normal = (ray.origin + ray.direction * distance - WorldCenter).normalized;
			return disc >= 0 && distance >= 0;
		}
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f, height = 2f;
		internal override Vector3 HalfSize { get { return new Vector3(radius, Math.Max(height / 2, radius), radius); } }
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2f;
		internal override Vector3 HalfSize { get { return new Vector3(radius, Math.Max(height / 2, radius), radius); } }

		/// <summary>Moves by motion, then stands on top of any solid collider that the move sank into.</summary>
		public void Move(Vector3 motion)
		{
			transform.position += motion;
			foreach (Collider c in Physics.All())
			{
				if (c == this || c.isTrigger || c.transform.root == transform.root || !Physics.Overlap(this, c)) continue;
				float top = c.WorldCenter.y + c.Extents.y, bottom = WorldCenter.y - Extents.y;
				if (WorldCenter.y < top || bottom > top) continue;
				transform.position += new Vector3(0, top - bottom, 0);
			}
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		/// <summary>A force on a body of mass 1 for one fixed step.</summary>
		public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		internal static void Reset() { touching.Clear(); }

		internal static List<Collider> All()
		{
			var list = new List<Collider>();
			foreach (GameObject g in Engine.objects)
				if (g.activeInHierarchy) foreach (Component c in g.components) if (c is Collider && ((Collider)c).Active) list.Add((Collider)c);
			return list;
		}

		internal static bool Overlap(Collider a, Collider b)
		{
			Vector3 d = a.WorldCenter - b.WorldCenter, e = a.Extents + b.Extents;
			if (a is SphereCollider && b is SphereCollider) return d.magnitude < a.Extents.x + b.Extents.x;
			return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, Mathf.Infinity);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider c in All())
			{
				float d; Vector3 n;
				if (c.Contains(ray.origin) || !c.Hit(ray, out d, out n) || d > maxDistance || d >= hitInfo.distance) continue;
				hitInfo = new RaycastHit { collider = c, distance = d, normal = n, point = ray.origin + ray.direction * d };
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return All().FindAll(c =>
			{
				Vector3 d = position - c.WorldCenter, e = c.Extents;
				Vector3 q = new Vector3(Math.Max(Math.Abs(d.x) - e.x, 0), Math.Max(Math.Abs(d.y) - e.y, 0), Math.Max(Math.Abs(d.z) - e.z, 0));
				return q.magnitude <= radius;
			}).ToArray();
		}

		static bool Moves(Collider c)
		{
			return c is CharacterController || c.GetComponent<Rigidbody>() != null || (c.transform.parent != null && c.transform.root.GetComponent<Rigidbody>() != null);
		}

		/// <summary>One fixed step: rigidbodies move, then overlaps that begin or end send their messages.</summary>
		internal static void Step(float dt)
		{
			foreach (GameObject g in Engine.objects.ToArray())
			{
				if (!g.activeInHierarchy) continue;
				Rigidbody rb = g.GetComponent<Rigidbody>();
				if (rb == null) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				g.transform.position += rb.velocity * dt;
			}
			List<Collider> all = All();
			var now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || (!Moves(a) && !Moves(b)) || !Overlap(a, b)) continue;
					var pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Engine.SendTo(a.gameObject, "OnTriggerEnter", b);
						Engine.SendTo(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						Engine.SendTo(a.gameObject, "OnCollisionEnter", Contact(a, b));
						Engine.SendTo(b.gameObject, "OnCollisionEnter", Contact(b, a));
					}
				}
			foreach (var pair in touching)
				if (!now.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger))
				{
					if (pair.Item1) Engine.SendTo(pair.Item1.gameObject, "OnTriggerExit", pair.Item2);
					if (pair.Item2) Engine.SendTo(pair.Item2.gameObject, "OnTriggerExit", pair.Item1);
				}
			touching = now;
		}

		/// <summary>The collision that self sees: the normal points from other toward self, on the axis of least overlap.</summary>
		static Collision Contact(Collider self, Collider other)
		{
			Vector3 d = self.WorldCenter - other.WorldCenter, e = self.Extents + other.Extents;
			Vector3 pen = new Vector3(e.x - Math.Abs(d.x), e.y - Math.Abs(d.y), e.z - Math.Abs(d.z));
			Vector3 n = pen.x < pen.y && pen.x < pen.z ? new Vector3(Math.Sign(d.x), 0, 0)
				: pen.y <= pen.z ? new Vector3(0, d.y >= 0 ? 1 : -1, 0) : new Vector3(0, 0, Math.Sign(d.z));
			Vector3 point = self.WorldCenter - Vector3.Scale(n, self.Extents);
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, normal = n } } };
		}
	}
}
