// A stand-in for the Unity engine's 2D physics, plain: bodies move by their velocity and forces,
// colliders are boxes and circles in world space, overlaps are queried and reported as trigger and
// collision messages. There is no collision response. Not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class Rigidbody2D : Component
	{
		Vector2 v;
		Vector2 force;
		public Vector2 velocity { get { return v; } set { v = value; } }
		/// <summary>A force for one second of a unit mass, applied over the next fixed step.</summary>
		public void AddForce(Vector2 f) { force = force + f; }

		internal void Integrate(float dt)
		{
			// No gravity is added, unlike Unity, where a body with the default gravity scale of 1
			// falls under Physics2D.gravity.
			v = (v + force * dt) * (1f / (1f + dt * drag));
			force = Vector2.zero;
			transform.position = transform.position + (Vector3)(v * dt);
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }

		internal Rigidbody2D Body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody2D r = t.gameObject.GetComponent<Rigidbody2D>();
					if (r != null) { return r; }
				}
				return null;
			}
		}
		/// <summary>World-space bounds: the smallest box holding the shape.</summary>
		internal virtual void Bounds(out Vector2 min, out Vector2 max) { min = max = (Vector2)transform.position; }
		internal virtual bool Contains(Vector2 p)
		{
			Vector2 min, max;
			Bounds(out min, out max);
			// A rotated box is tested by its axis-aligned bounds, so bound corners outside the
			// shape count as inside, unlike Unity, which tests the rotated shape.
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;
		}
		/// <summary>The distance from p to the shape, 0 inside.</summary>
		internal virtual float Distance(Vector2 p)
		{
			Vector2 min, max;
			Bounds(out min, out max);
			float dx = Math.Max(Math.Max(min.x - p.x, 0), p.x - max.x);
			float dy = Math.Max(Math.Max(min.y - p.y, 0), p.y - max.y);
			return (float)Math.Sqrt(dx * dx + dy * dy);
		}
		internal bool Live { get { return !Dead && enabled && go.Live; } }
	}

	public class BoxCollider2D : Collider2D
	{
		Vector2 boxSize = new Vector2(1, 1);
		public Vector2 size { get { return boxSize; } set { boxSize = value; } }

		internal override void Bounds(out Vector2 min, out Vector2 max)
		{
			Vector3 s = transform.lossyScale;
			Vector2 h = new Vector2(Math.Abs(boxSize.x * s.x) / 2, Math.Abs(boxSize.y * s.y) / 2);
			Quaternion r = transform.rotation;
			Vector2 c = transform.position;
			min = new Vector2(float.MaxValue, float.MaxValue);
			max = new Vector2(float.MinValue, float.MinValue);
			for (int i = 0; i < 4; i++)
			{
				Vector2 corner = c + (Vector2)(r * new Vector3(i % 2 == 0 ? -h.x : h.x, i < 2 ? -h.y : h.y, 0));
				min = new Vector2(Math.Min(min.x, corner.x), Math.Min(min.y, corner.y));
				max = new Vector2(Math.Max(max.x, corner.x), Math.Max(max.y, corner.y));
			}
		}
	}

	public class CircleCollider2D : Collider2D
	{
		float r = 0.5f;
		public float radius { get { return r; } set { r = value; } }

		internal float WorldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return r * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			}
		}
		internal override void Bounds(out Vector2 min, out Vector2 max)
		{
			Vector2 c = transform.position;
			float w = WorldRadius;
			min = new Vector2(c.x - w, c.y - w);
			max = new Vector2(c.x + w, c.y + w);
		}
		internal override bool Contains(Vector2 p) { return ((Vector2)transform.position - p).magnitude <= WorldRadius; }
		internal override float Distance(Vector2 p) { return Math.Max(0f, ((Vector2)transform.position - p).magnitude - WorldRadius); }
	}

	public class Collision2D
	{
		readonly GameObject other;
		internal Collision2D(GameObject other) { this.other = other; }
		public GameObject gameObject { get { return other; } }
		public Transform transform { get { return other.transform; } }
	}

	public static class Physics2D
	{
		static HashSet<long> touching = new HashSet<long>();
		static Dictionary<long, Collider2D[]> pairs = new Dictionary<long, Collider2D[]>();

		static List<Collider2D> Colliders()
		{
			List<Collider2D> all = new List<Collider2D>();
			foreach (GameObject g in World.Objects.ToArray())
			{
				if (!g.Live) { continue; }
				foreach (Component c in g.components)
				{
					if (c is Collider2D && ((Collider2D)c).Live) { all.Add((Collider2D)c); }
				}
			}
			return all;
		}

		public static Collider2D[] OverlapPointAll(Vector2 point)
		{
			return Colliders().FindAll(c => c.Contains(point)).ToArray();
		}
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
		{
			return Colliders().FindAll(c => c.Distance(point) <= radius).ToArray();
		}
		public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB)
		{
			Vector2 min = new Vector2(Math.Min(pointA.x, pointB.x), Math.Min(pointA.y, pointB.y));
			Vector2 max = new Vector2(Math.Max(pointA.x, pointB.x), Math.Max(pointA.y, pointB.y));
			return Colliders().FindAll(c =>
			{
				Vector2 a, b;
				c.Bounds(out a, out b);
				return a.x <= max.x && b.x >= min.x && a.y <= max.y && b.y >= min.y;
			}).ToArray();
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			CircleCollider2D ca = a as CircleCollider2D, cb = b as CircleCollider2D;
			if (ca != null) { return b.Distance(a.transform.position) < ca.WorldRadius || (cb == null && b.Contains(a.transform.position)); }
			if (cb != null) { return a.Distance(b.transform.position) < cb.WorldRadius || a.Contains(b.transform.position); }
			Vector2 amin, amax, bmin, bmax;
			a.Bounds(out amin, out amax);
			b.Bounds(out bmin, out bmax);
			// Two boxes meet by their bounds, so rotated boxes can touch here where Unity, testing
			// the rotated shapes, finds a gap.
			return amin.x < bmax.x && amax.x > bmin.x && amin.y < bmax.y && amax.y > bmin.y;
		}

		/// <summary>
		/// Moves the bodies, then sends Enter, Stay and Exit for pairs of colliders that overlap and
		/// of which at least one has a body: trigger messages when either is a trigger, otherwise
		/// OnCollisionEnter2D.
		/// </summary>
		internal static void Step(float dt)
		{
			foreach (GameObject g in World.Objects.ToArray())
			{
				Rigidbody2D r = g.Live ? g.GetComponent<Rigidbody2D>() : null;
				if (r != null) { r.Integrate(dt); }
			}
			List<Collider2D> all = Colliders();
			Rigidbody2D[] bodies = all.ConvertAll(c => c.Body).ToArray();
			Vector2[] mins = new Vector2[all.Count], maxs = new Vector2[all.Count];
			for (int i = 0; i < all.Count; i++) { all[i].Bounds(out mins[i], out maxs[i]); }
			HashSet<long> now = new HashSet<long>();
			List<Collider2D[]> entered = new List<Collider2D[]>(), stayed = new List<Collider2D[]>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					if ((bodies[i] == null && bodies[j] == null) || (bodies[i] != null && ReferenceEquals(bodies[i], bodies[j]))) { continue; }
					if (mins[i].x > maxs[j].x || mins[j].x > maxs[i].x || mins[i].y > maxs[j].y || mins[j].y > maxs[i].y) { continue; }
					if (!Overlap(all[i], all[j])) { continue; }
					Collider2D a = all[i].Id < all[j].Id ? all[i] : all[j];
					Collider2D b = ReferenceEquals(a, all[i]) ? all[j] : all[i];
					long key = a.Id * 1000003L + b.Id;
					now.Add(key);
					pairs[key] = new Collider2D[] { a, b };
					(touching.Contains(key) ? stayed : entered).Add(pairs[key]);
				}
			}
			List<Collider2D[]> exited = new List<Collider2D[]>();
			foreach (long key in touching)
			{
				if (!now.Contains(key)) { exited.Add(pairs[key]); pairs.Remove(key); }
			}
			touching = now;
			foreach (Collider2D[] p in entered)
			{
				if (p[0].isTrigger || p[1].isTrigger) { Both(p, "OnTriggerEnter2D"); }
				else
				{
					World.SendAll(p[0].gameObject, "OnCollisionEnter2D", new Collision2D(p[1].gameObject));
					World.SendAll(p[1].gameObject, "OnCollisionEnter2D", new Collision2D(p[0].gameObject));
				}
			}
			// Pairs without a trigger get only OnCollisionEnter2D: unlike Unity, no
			// OnCollisionStay2D or OnCollisionExit2D is ever sent.
			foreach (Collider2D[] p in stayed)
			{
				if (p[0].isTrigger || p[1].isTrigger) { Both(p, "OnTriggerStay2D"); }
			}
			foreach (Collider2D[] p in exited)
			{
				if ((p[0].isTrigger || p[1].isTrigger) && p[0].Live && p[1].Live) { Both(p, "OnTriggerExit2D"); }
			}
		}

		static void Both(Collider2D[] p, string message)
		{
			if (p[0].Live && p[1].Live) { World.SendAll(p[0].gameObject, message, p[1]); }
			if (p[0].Live && p[1].Live) { World.SendAll(p[1].gameObject, message, p[0]); }
		}

		internal static void Forget()
		{
			touching.Clear();
			pairs.Clear();
		}
	}
}
