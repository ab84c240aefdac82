// Stand-in for the Unity engine: colliders, rigidbodies and ray casts. No physics engine: bodies move by velocity
// and gravity, overlaps of world bounds raise the trigger/collision messages (see PlayerLoop), rays hit box and sphere
// bounds and mesh triangles.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Ray casts test plain and box colliders against their world axis-aligned bounds, spheres by
	/// the sphere equation and mesh colliders triangle by triangle; RaycastAll collects the hits of
	/// enabled colliders on active objects whose layer is in the mask.
	/// </summary>
	public class Collider : Component
	{
		bool isEnabled = true;
		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
		public bool isTrigger { get; set; }
		public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }

		/// <summary>World-space bounds; a point at the position for a plain collider.</summary>
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			float d;
			Vector3 normal;
			hitInfo = new RaycastHit();
			if (!Intersect(ray, out d, out normal) || d > maxDistance)
				return false;
			hitInfo = new RaycastHit { collider = this, distance = d, point = ray.GetPoint(d), normal = normal };
			return true;
		}

		internal virtual bool Intersect(Ray ray, out float distance, out Vector3 normal)
		{
			// The normal is always the reversed ray direction, and a box is tested as the
			// axis-aligned box around its rotated corners, unlike Unity, which gives the surface
			// normal of the oriented shape.
			normal = -ray.direction;
			return bounds.IntersectRay(ray, out distance);
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				Bounds b = new Bounds(transform.TransformPoint(center), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(center + Vector3.Scale(size, new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f))));
				return b;
			}
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		float WorldRadius
		{
			get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); }
		}
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.one * 2 * WorldRadius); } }

		internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
		{
			Vector3 c = transform.TransformPoint(center), oc = ray.origin - c;
			float r = WorldRadius, b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r, disc = b * b - q;
			distance = 0;
			normal = Vector3.zero;
			if (disc < 0)
				return false;
			float s = Mathf.Sqrt(disc);
			// A ray that starts inside the sphere hits its far side here, unlike Unity, where it
			// misses.
			distance = -b - s >= 0 ? -b - s : -b + s;
			if (distance < 0)
				return false;
			normal = (ray.GetPoint(distance) - c).normalized;
			return true;
		}
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
		public override Bounds bounds
		{
			get { return sharedMesh != null ? sharedMesh.WorldBounds(transform) : base.bounds; }
		}

		/// <summary>The nearest world-space triangle the ray crosses (either side).</summary>
		internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
		{
			distance = float.PositiveInfinity;
			normal = Vector3.zero;
			if (sharedMesh == null)
				return false;
			Vector3[] v = sharedMesh.RawVertices;
			int[] tri = sharedMesh.triangles ?? new int[0];
			for (int i = 0; i + 2 < tri.Length; i += 3)
			{
				Vector3 a = transform.TransformPoint(v[tri[i]]), b = transform.TransformPoint(v[tri[i + 1]]), c = transform.TransformPoint(v[tri[i + 2]]);
				float t;
				// Triangles are hit from either face, unlike Unity's default, which skips back
				// faces.
				if (RayTriangle(ray, a, b, c, out t) && t < distance)
				{
					distance = t;
					normal = Vector3.Cross(b - a, c - a).normalized;
				}
			}
			return distance < float.PositiveInfinity;
		}

		static bool RayTriangle(Ray ray, Vector3 a, Vector3 b, Vector3 c, out float t)
		{
			t = 0;
			Vector3 e1 = b - a, e2 = c - a, p = Vector3.Cross(ray.direction, e2);
			float det = Vector3.Dot(e1, p);
			if (Mathf.Abs(det) < 1e-12f)
				return false;
			Vector3 s = ray.origin - a;
			float u = Vector3.Dot(s, p) / det;
			if (u < 0 || u > 1)
				return false;
			Vector3 q = Vector3.Cross(s, e1);
			float w = Vector3.Dot(ray.direction, q) / det;
			if (w < 0 || u + w > 1)
				return false;
			t = Vector3.Dot(e2, q) / det;
			return t >= 0;
		}
	}

	/// <summary>Moved by the player loop's fixed step when not kinematic: gravity, drag, velocity.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float drag { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public bool freezeRotation { get; set; }

		internal void Step(float dt)
		{
			if (isKinematic)
				return;
			if (useGravity)
				velocity += Physics.gravity * dt;
			if (drag > 0)
				velocity *= Mathf.Clamp01(1 - drag * dt);
			transform.position += velocity * dt;
			if (!freezeRotation && angularVelocity.sqrMagnitude > 0)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Vector3 relativeVelocity { get; internal set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public float distance { get; set; }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);

		/// <summary>Every enabled collider of an active object the ray hits within maxDistance (any order, as Unity).</summary>
		public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, float.PositiveInfinity, DefaultRaycastLayers); }
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in PlayerLoop.ActiveColliders())
			{
				RaycastHit hit;
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out hit, maxDistance))
					hits.Add(hit);
			}
			return hits.ToArray();
		}
	}
}
