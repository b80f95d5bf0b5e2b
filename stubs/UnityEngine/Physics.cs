// Stand-in for Unity 4's physics: axis-aligned boxes, trigger and collision messages, and raycasts.
// Written from what the game's scripts call; not Unity's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Models colliders as axis-aligned boxes. Raycast takes the nearest box along +z, and Contacts
	/// compares the overlapping pairs with the previous set to send enter and exit messages.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 Min { get { return transform.position; } }
		internal virtual Vector3 Max { get { return transform.position; } }

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			Vector3 min = Min, max = Max;
			return new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		/// <summary>
		/// Ignores rotation and parent scale, unlike Unity, whose bounds follow both.
		/// </summary>
		Vector3 Half { get { Vector3 s = transform.localScale; return new Vector3(size.x * s.x, size.y * s.y, size.z * s.z) / 2; } }
		internal override Vector3 Min { get { return transform.position + center - Half; } }
		internal override Vector3 Max { get { return transform.position + center + Half; } }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		static IEnumerable<Collider> Active()
		{
			return Engine.Components().OfType<Collider>().Where(c => c.enabled);
		}

		// The nearest collider along a ray down the z axis, skipping layer 2 (Ignore Raycast).
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			Vector3 o = ray.origin;
			// Ignores ray.direction, unlike Unity, which casts along it.
			Collider best = Active().Where(c => c.gameObject.layer != 2 && c.Max.z >= o.z
				&& o.x >= c.Min.x && o.x <= c.Max.x && o.y >= c.Min.y && o.y <= c.Max.y)
				.OrderBy(c => c.Min.z).FirstOrDefault();
			hit = new RaycastHit { collider = best };
			return best != null;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 a0 = a.Min, a1 = a.Max, b0 = b.Min, b1 = b.Max;
			return a0.x < b1.x && b0.x < a1.x && a0.y < b1.y && b0.y < a1.y && a0.z < b1.z && b0.z < a1.z;
		}

		// Sends OnTriggerEnter / OnCollisionEnter to both sides of each pair that begins to overlap, OnTriggerExit when it ends.
		internal static void Contacts(HashSet<(Collider, Collider)> touching)
		{
			Collider[] all = Active().ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
					if (all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j])) now.Add((all[i], all[j]));
			foreach ((Collider a, Collider b) in now)
				if (!touching.Contains((a, b)) && !touching.Contains((b, a)))
				{
					if (a.isTrigger || b.isTrigger) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); }
					else
					{
						Tell(a, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						Tell(b, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			foreach ((Collider a, Collider b) in touching)
				if (!now.Contains((a, b)) && !now.Contains((b, a)) && (a.isTrigger || b.isTrigger) && !a.destroyed && !b.destroyed)
				{
					Tell(a, "OnTriggerExit", b);
					Tell(b, "OnTriggerExit", a);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Tell(Collider to, string message, object value)
		{
			if (to.destroyed) return;
			foreach (MonoBehaviour b in to.gameObject.GetComponents<MonoBehaviour>())
				if (b.enabled) Engine.Call(b, message, value);
		}
	}
}
