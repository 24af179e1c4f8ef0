// Stand-in for the Unity engine (not Unity itself): colliders as simple shapes (sphere, upright
// capsule), rays, and bodies that move by their velocity as swept segments. No gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		/// <summary>
		/// Stored only: Step moves a body along its velocity whatever these flags say, unlike
		/// Unity, where the FreezePosition flags stop movement along those axes.
		/// </summary>
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		/// <summary>
		/// Sets the transform at once, unlike Unity, where MovePosition takes effect during the
		/// next physics step.
		/// </summary>
		public void MovePosition(Vector3 position) { transform.position = position; }
	}

	public abstract class Collider : Component
	{
		public bool enabled = true;
		public Vector3 center;
		public float radius = 0.5f;

		internal abstract float Height { get; }

		// The shape's axis: from one end of the upright segment to the other (a point for a sphere).
		void Segment(out Vector3 low, out Vector3 high)
		{
			var c = transform.position + center;
			float half = Math.Max(0f, Height / 2f - radius);
			low = c - Vector3.up * half; high = c + Vector3.up * half;
		}

		internal bool Contains(Vector3 point)
		{
			Vector3 low, high;
			Segment(out low, out high);
			var nearest = new Vector3(low.x, Mathf.Clamp(point.y, low.y, high.y), low.z);
			return Vector3.Distance(point, nearest) < radius;
		}

		// Nearest entry of the ray (unit direction) into the shape grown by grow, if any.
		internal bool Cast(Vector3 origin, Vector3 direction, float grow, out float distance, out Vector3 normal)
		{
			Vector3 low, high;
			Segment(out low, out high);
			float r = radius + grow;
			distance = float.PositiveInfinity; normal = Vector3.zero;
			foreach (var end in new[] { low, high })
			{
				var oc = origin - end;
				float b = Vector3.Dot(oc, direction), c = Vector3.Dot(oc, oc) - r * r, h = b * b - c;
				if (h < 0) continue;
				float t = -b - (float)Math.Sqrt(h);
				if (t >= 0 && t < distance) { distance = t; normal = (origin + direction * t - end).normalized; }
			}
			float a = direction.x * direction.x + direction.z * direction.z;
			if (a > 1e-9f)
			{
				float ox = origin.x - low.x, oz = origin.z - low.z;
				float b = ox * direction.x + oz * direction.z, c = ox * ox + oz * oz - r * r, h = b * b - a * c;
				if (h >= 0)
				{
					float t = (-b - (float)Math.Sqrt(h)) / a;
					var p = origin + direction * t;
					if (t >= 0 && t < distance && p.y >= low.y && p.y <= high.y)
					{
						distance = t;
						normal = new Vector3(p.x - low.x, 0, p.z - low.z).normalized;
					}
				}
			}
			return !float.IsPositiveInfinity(distance);
		}
	}

	public class SphereCollider : Collider
	{
		internal override float Height { get { return 0f; } }
	}

	public class CapsuleCollider : Collider
	{
		public float height = 2f;
		internal override float Height { get { return height; } }
	}

	public class CharacterController : Collider
	{
		public float height = 2f;
		internal override float Height { get { return height; } }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class LayerMask
	{
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		/// <summary>
		/// Only the built-in layer names are known here, so a layer named in the project gives -1,
		/// unlike Unity, which resolves the project's own layers.
		/// </summary>
		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
	}

	public static class Physics
	{
		const int IgnoreRaycastLayer = 2;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(origin, direction, out hitInfo, float.PositiveInfinity); }

		// Nearest hit, skipping the Ignore Raycast layer and a collider the ray starts inside.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			var candidates = Engine.Colliders().Where(c => c.gameObject.layer != IgnoreRaycastLayer && !c.Contains(origin));
			return Nearest(candidates, origin, direction.normalized, maxDistance, 0f, out hitInfo);
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2) { IgnoreCollision(collider1, collider2, true); }
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore) { Engine.IgnoreCollision(collider1, collider2, ignore); }

		static bool Nearest(IEnumerable<Collider> candidates, Vector3 origin, Vector3 direction, float maxDistance, float grow, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (var c in candidates)
			{
				float t; Vector3 n;
				if (c.Cast(origin, direction, grow, out t, out n) && t <= maxDistance && t < hitInfo.distance)
					hitInfo = new RaycastHit { point = origin + direction * t, normal = n, distance = t, collider = c };
			}
			return hitInfo.collider != null;
		}

		// Bodies with a velocity move along it; the first collider on the way stops them and both
		// sides get OnCollisionEnter.
		internal static void Step(float dt)
		{
			var bodies = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>())
				.Where(b => !b.destroyed && !b.isKinematic && b.velocity != Vector3.zero).ToList();
			foreach (var body in bodies)
			{
				var own = body.GetComponent<Collider>();
				var start = body.position;
				var step = body.velocity * dt;
				RaycastHit hit;
				var others = Engine.Colliders().Where(c => c.gameObject != body.gameObject && (own == null || !Engine.Ignored(own, c)) && !c.Contains(start));
				if (own == null || !Nearest(others, start, step.normalized, step.magnitude, own.radius, out hit))
				{
					body.position = start + step;
					continue;
				}
				body.position = start + step.normalized * hit.distance;
				body.velocity = Vector3.zero;
				Send(body.gameObject, new Collision { collider = hit.collider });
				Send(hit.collider.gameObject, new Collision { collider = own });
			}
		}

		static void Send(GameObject target, Collision collision)
		{
			foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
				if (!script.destroyed && script.enabled && target.activeInHierarchy) Engine.Call(script, "OnCollisionEnter", collision);
		}
	}
}
