// Stand-in for the Unity engine's physics: colliders are boxes in world space (no rotation
// dynamics); each fixed step moves the rigidbodies with gravity, sends trigger and
// collision messages for overlapping pairs, and pushes a moving body out of a solid collider
// the shortest way out along an axis, stopping its speed into the collider or turning it back by its
// own collider's bounciness, and taking friction from its sliding speed. Raycast tests the boxes.
// Not Unity.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1 }

	public class Rigidbody : Component
	{
		Vector3 v;
		public Vector3 angularVelocity;
		public float mass = 1f, drag;
		public bool useGravity = true;
		internal bool sleeping;
		public Vector3 velocity { get { return v; } set { v = value; sleeping = false; } }
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			float scale = mode == ForceMode.Force ? Time.fixedDeltaTime / mass : 1f / mass;
			velocity = v + force * scale;
		}
		public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force)); }
		public void AddRelativeForce(float x, float y, float z) { AddRelativeForce(new Vector3(x, y, z)); }
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier)
		{
			Vector3 d = transform.position - position;
			if (d.magnitude > radius) return;
			AddForce((d.normalized * (1f - d.magnitude / radius) + Vector3.up * upwardsModifier * 0.1f) * force, ForceMode.Impulse);
		}
		public void Sleep() { v = Vector3.zero; angularVelocity = Vector3.zero; sleeping = true; }
	}

	/// <summary>A collider's surface: how much of its speed a body keeps off a contact and how it slides.</summary>
	public class PhysicMaterial : Object
	{
		public float dynamicFriction, bounciness;
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Vector3 center;
		public PhysicMaterial material;
		public Rigidbody attachedRigidbody
		{
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r != null) return r; } return null; }
		}
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }
		public Bounds bounds
		{
			get
			{
				Vector3 s = Vector3.Scale(transform.lossyScale, LocalSize);
				return new Bounds(transform.TransformPoint(center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}
	public class BoxCollider : Collider { public Vector3 size = Vector3.one; internal override Vector3 LocalSize { get { return size; } } }

	public struct ContactPoint
	{
		public Vector3 point, normal;
		public Collider otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider.transform; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
		static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		static Dictionary<(Collider, Collider), bool> touching = new Dictionary<(Collider, Collider), bool>();
		static readonly PhysicMaterial Plain = new PhysicMaterial();

		internal static void Reset() { gravity = new Vector3(0, -9.81f, 0); ignored.Clear(); ignoredLayers.Clear(); touching.Clear(); }
		internal static void Forget(Component c)
		{
			if (!(c is Collider col)) return;
			foreach (var key in touching.Keys.Where(k => k.Item1 == col || k.Item2 == col).ToArray()) touching.Remove(key);
		}

		public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			if (a == null || b == null) { Debug.LogError("Ignore collision failed. Both colliders need to be activated when calling this IgnoreCollision"); return; }
			if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); } else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
		}

		/// <summary>The project's layer collision matrix, which the host sets: two layers that never meet.</summary>
		public static void IgnoreLayerCollision(int a, int b) { ignoredLayers.Add((a, b)); ignoredLayers.Add((b, a)); }

		internal static void Step(float dt)
		{
			foreach (Rigidbody r in Engine.Objects.ToArray().SelectMany(o => o.components.OfType<Rigidbody>().ToArray()))
			{
				if (!Engine.Live(r) || r.sleeping) continue;
				Vector3 v = r.velocity;
				if (r.useGravity) v += gravity * dt;
				v *= 1f / (1f + r.drag * dt);
				r.velocity = v;
				r.transform.position += v * dt;
			}
			Collider[] all = Engine.Objects.ToArray().SelectMany(o => o.components.OfType<Collider>().ToArray()).Where(c => c.enabled && Engine.Live(c)).ToArray();
			var now = new Dictionary<(Collider, Collider), bool>();
			var messages = new List<System.Action>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++)
				{
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb || ignored.Contains((a, b)) || ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer))) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					Bounds A = a.bounds, B = b.bounds;
					Vector3 overlap = Vector3.Min(A.max, B.max) - Vector3.Max(A.min, B.min);
					float skin = trigger ? 0f : -0.01f;
					if (overlap.x <= skin || overlap.y <= skin || overlap.z <= skin) continue;
					var key = (a, b);
					bool was = touching.ContainsKey(key) || touching.ContainsKey((b, a));
					now[key] = trigger;
					string phase = was ? "Stay" : "Enter";
					if (trigger) { messages.Add(() => { Notify(a, "OnTrigger" + phase, b); Notify(b, "OnTrigger" + phase, a); }); continue; }
					// The way out is the shortest push along an axis, also for a box inside the other.
					Vector3 up = B.max - A.min, down = A.max - B.min, exit = Vector3.Min(up, down);
					int axis = exit.x <= exit.y && exit.x <= exit.z ? 0 : exit.y <= exit.z ? 1 : 2;
					Vector3 n = Vector3.zero;
					n[axis] = up[axis] <= down[axis] ? 1f : -1f;
					float depth = Mathf.Max(exit[axis], 0f);
					if (ra != null && rb != null) { Push(ra, a, n, depth * 0.5f); Push(rb, b, -n, depth * 0.5f); }
					else if (ra != null) Push(ra, a, n, depth);
					else Push(rb, b, -n, depth);
					Vector3 point = (Vector3.Max(A.min, B.min) + Vector3.Min(A.max, B.max)) * 0.5f;
					messages.Add(() =>
					{
						Notify(a, "OnCollision" + phase, Hit(b, point, n));
						Notify(b, "OnCollision" + phase, Hit(a, point, -n));
					});
				}
			foreach (var old in touching)
				if (!now.ContainsKey(old.Key) && !now.ContainsKey((old.Key.Item2, old.Key.Item1)) && old.Key.Item1 != null && old.Key.Item2 != null)
				{
					var (a, b) = old.Key;
					if (old.Value) messages.Add(() => { Notify(a, "OnTriggerExit", b); Notify(b, "OnTriggerExit", a); });
					else messages.Add(() => { Notify(a, "OnCollisionExit", Hit(b, Vector3.zero, Vector3.zero)); Notify(b, "OnCollisionExit", Hit(a, Vector3.zero, Vector3.zero)); });
				}
			touching = now;
			foreach (System.Action m in messages) m();
		}

		/// <summary>Pushes the body out along n; its collider's material turns back and slows what ran into the contact.</summary>
		static void Push(Rigidbody r, Collider own, Vector3 n, float depth)
		{
			r.transform.position += n * depth;
			Vector3 v = r.velocity;
			float into = Vector3.Dot(v, n);
			if (into >= 0f) return;
			PhysicMaterial m = own.material ?? Plain;
			// Friction takes from the sliding speed its share of the stopped speed, at most of what
			// a step of gravity presses into the ground, so a landing does not stop the body dead.
			Vector3 slide = v - n * into;
			float speed = slide.magnitude;
			if (speed > 0f) slide *= Mathf.Max(0f, speed - Mathf.Min(-into, gravity.magnitude * Time.fixedDeltaTime) * m.dynamicFriction) / speed;
			r.velocity = slide - n * into * m.bounciness;
		}

		static Collision Hit(Collider other, Vector3 point, Vector3 normal)
		{
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, normal = normal, otherCollider = other } } };
		}

		/// <summary>Sends to the collider's object and, when it is another, to its rigidbody's object.</summary>
		static void Notify(Collider self, string message, object arg)
		{
			if (self.destroyed) return;
			Engine.Send(self.gameObject, message, arg, false);
			Rigidbody r = self.attachedRigidbody;
			if (r != null && r.gameObject != self.gameObject) Engine.Send(r.gameObject, message, arg, false);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (Collider c in Engine.Objects.ToArray().SelectMany(o => o.components.OfType<Collider>().ToArray()))
			{
				if (!c.enabled || !Engine.Live(c) || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
				Bounds b = c.bounds;
				float tmin = 0f, tmax = best;
				int hitAxis = -1;
				bool miss = false;
				for (int k = 0; k < 3 && !miss; k++)
				{
					if (Mathf.Abs(d[k]) < 1e-6f) { miss = origin[k] < b.min[k] || origin[k] > b.max[k]; continue; }
					float t1 = (b.min[k] - origin[k]) / d[k], t2 = (b.max[k] - origin[k]) / d[k];
					if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
					if (t1 > tmin) { tmin = t1; hitAxis = k; }
					tmax = Mathf.Min(tmax, t2);
					miss = tmin > tmax;
				}
				// A ray that starts inside a box does not hit it, as in the engine.
				if (miss || hitAxis < 0 || tmin >= best) continue;
				best = tmin;
				Vector3 normal = Vector3.zero;
				if (hitAxis >= 0) normal[hitAxis] = -Mathf.Sign(d[hitAxis]);
				hitInfo = new RaycastHit { point = origin + d * tmin, normal = normal, distance = tmin, collider = c };
			}
			return hitInfo.collider != null;
		}
	}
}
