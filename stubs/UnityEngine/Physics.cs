// Stand-in for the Unity engine's physics: raycasts against colliders, plain Rigidbody and CharacterController,
// and the Collision and ContactPoint objects that the host's part delivers by SendMessage.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;

		/// <summary>
		/// Distance along the ray to this collider, or a negative value when it is missed; as in the engine, a ray
		/// that starts inside a collider does not hit it.
		/// </summary>
		internal virtual float Intersect(Ray ray)
		{
			return -1f;
		}

		internal float SphereIntersect(Ray ray, Vector3 centre, float radius)
		{
			Vector3 oc = ray.origin - centre;
			float b = Vector3.Dot(oc, ray.direction);
			float c = oc.sqrMagnitude - radius * radius;
			float disc = b * b - c;
			if (disc < 0f)
				return -1f;
			float d = -b - Mathf.Sqrt(disc);
			return d < 0f ? -1f : d;
		}

		internal float MaxScale
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		/// <summary>
		/// Slab test in the box's own space, so the box follows its transform's position, rotation and
		/// scale.
		/// </summary>
		internal override float Intersect(Ray ray)
		{
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 e = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float half = size[i] * 0.5f;
				if (Mathf.Abs(e[i]) < 1e-9f)
				{
					if (o[i] < -half || o[i] > half)
						return -1f;
					continue;
				}
				float t1 = (-half - o[i]) / e[i], t2 = (half - o[i]) / e[i];
				tMin = Mathf.Max(tMin, Mathf.Min(t1, t2));
				tMax = Mathf.Min(tMax, Mathf.Max(t1, t2));
			}
			if (tMin < 0f || tMax < tMin)
				return -1f;
			return tMin;
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal override float Intersect(Ray ray)
		{
			return SphereIntersect(ray, transform.position, radius * MaxScale);
		}
	}

	/// <summary>
	/// Approximated plainly as the sphere that holds the capsule.
	/// </summary>
	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;

		internal override float Intersect(Ray ray)
		{
			return SphereIntersect(ray, transform.position, Mathf.Max(radius, height * 0.5f) * MaxScale);
		}
	}

	/// <summary>
	/// Moves its transform directly; there is no ground or gravity here.
	/// </summary>
	public class CharacterController : Collider
	{
		public void SimpleMove(Vector3 speed)
		{
			transform.position += new Vector3(speed.x, 0f, speed.z) * Time.deltaTime;
		}

		public void Move(Vector3 motion)
		{
			transform.position += motion;
		}
	}

	/// <summary>
	/// No simulation: keeps the velocity set and the forces added.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 addedForce;

		public void AddForce(Vector3 force)
		{
			addedForce += force;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Vector3 point { get; set; }

		public Transform transform
		{
			get { return collider == null ? null : collider.transform; }
		}
	}

	public struct ContactPoint
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public Collider thisCollider { get; set; }
	}

	public class Collision
	{
		public Collider collider { get; set; }
		public ContactPoint[] contacts { get; set; }

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;
		internal static readonly List<KeyValuePair<Collider, Collider>> ignored = new List<KeyValuePair<Collider, Collider>>();

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
		{
			ignored.Add(new KeyValuePair<Collider, Collider>(collider1, collider2));
		}

		internal static bool Ignores(Collider a, Collider b)
		{
			return ignored.Any(p => (p.Key == a && p.Value == b) || (p.Key == b && p.Value == a));
		}

		/// <summary>
		/// Nearest hit among enabled colliders on active objects whose layer is in the mask.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit();
			float best = float.PositiveInfinity;
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				float d = c.Intersect(ray);
				if (d >= 0f && d <= maxDistance && d < best)
				{
					best = d;
					hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(d) };
				}
			}
			return hitInfo.collider != null;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}
	}
}
