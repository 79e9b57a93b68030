// Stand-in for the Unity 3.x engine (UnityEngine): plain physics of box colliders and rigidbodies.
using System.Collections.Generic;

namespace UnityEngine
{
	// A box centred on its transform.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit hit; return Raycast(origin, direction, out hit, Mathf.Infinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit hit; return Raycast(origin, direction, out hit, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, Mathf.Infinity); }

		// Nearest solid collider along the ray that does not hold the origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			direction = direction / direction.magnitude;
			float nearest = distance;
			foreach (Collider c in Colliders())
			{
				Bounds b = c.bounds;
				if (c.isTrigger || b.Contains(origin)) continue;
				float near = 0, far = nearest;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (System.Math.Abs(direction[i]) < 1e-6f)
					{
						if (origin[i] < b.min[i] || origin[i] > b.max[i]) near = far + 1;
						continue;
					}
					float t1 = (b.min[i] - origin[i]) / direction[i], t2 = (b.max[i] - origin[i]) / direction[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near > far) continue;
				nearest = near;
				hit.collider = c;
				hit.point = origin + direction * near;
			}
			return hit.collider != null;
		}

		static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject o in Host.objects.ToArray())
				if (o.active && !o.destroyed && o.collider != null) all.Add(o.collider);
			return all;
		}

		internal static void Reset() { touching.Clear(); }

		// One step: gravity, motion, resting on the top of solid colliders, then trigger messages.
		internal static void Step(float dt)
		{
			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			foreach (GameObject o in Host.objects.ToArray())
			{
				Rigidbody body = o.active && !o.destroyed ? o.rigidbody : null;
				if (body == null) continue;
				body.velocity = body.velocity + gravity * dt;
				Collider own = o.collider;
				float before = own == null ? 0 : own.bounds.min.y;
				o.transform.position = o.transform.position + body.velocity * dt;
				if (own == null) continue;
				foreach (Collider c in colliders)
				{
					if (c == own) continue;
					Bounds a = own.bounds, b = c.bounds;
					if (!Overlap(a, b)) continue;
					if (c.isTrigger || own.isTrigger) now.Add((own, c));
					else if (before >= b.max.y - 0.01f)
					{
						Vector3 p = o.transform.position;
						p.y = b.max.y + a.extents.y;
						o.transform.position = p;
						if (body.velocity.y < 0) body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
					}
				}
			}
			// Only enter and exit messages are sent here, and Unity would also send OnTriggerStay
			// for each pair that stays in touch.
			foreach ((Collider, Collider) pair in now)
				if (!touching.Contains(pair)) Send("OnTriggerEnter", pair);
			foreach ((Collider, Collider) pair in touching)
				if (!now.Contains(pair) && pair.Item1 != null && pair.Item2 != null) Send("OnTriggerExit", pair);
			touching = now;
		}

		static bool Overlap(Bounds a, Bounds b)
		{
			for (int i = 0; i < 3; i++)
				if (a.min[i] >= b.max[i] || a.max[i] <= b.min[i]) return false;
			return true;
		}

		static void Send(string message, (Collider, Collider) pair)
		{
			Host.Send(pair.Item1.gameObject, message, pair.Item2);
			Host.Send(pair.Item2.gameObject, message, pair.Item1);
		}
	}
}
