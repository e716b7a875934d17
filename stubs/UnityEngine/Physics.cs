// Stand-in for the Unity engine (UnityEngine): plain physics: axis-aligned boxes and spheres, rays, triggers,
// the character controller, rigidbodies and navigation agents.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public struct RaycastHit {
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
	}

	public abstract class Collider : Component {
		public bool isTrigger;
		public bool enabled = true;

		internal override bool Live { get { return enabled && base.Live; } }
		internal abstract Vector3 Centre { get; }
		// Half the size of a box; a sphere's radius in x.
		internal abstract Vector3 Half { get; }
		internal virtual bool Round { get { return false; } }

		internal Vector3 Closest (Vector3 p) {
			Vector3 c = Centre, h = Half;
			if (!Round) return new Vector3(Math.Clamp(p.x, c.x - h.x, c.x + h.x), Math.Clamp(p.y, c.y - h.y, c.y + h.y), Math.Clamp(p.z, c.z - h.z, c.z + h.z));
			Vector3 d = p - c;
			return d.magnitude <= h.x ? p : c + d.normalized * h.x;
		}

		internal bool Overlaps (Collider o) {
			if (Round) return (o.Closest(Centre) - Centre).magnitude < Half.x;
			if (o.Round) return o.Overlaps(this);
			Vector3 a = Centre, ha = Half, b = o.Centre, hb = o.Half;
			return Math.Abs(a.x - b.x) < ha.x + hb.x && Math.Abs(a.y - b.y) < ha.y + hb.y && Math.Abs(a.z - b.z) < ha.z + hb.z;
		}

		// Where a ray from outside enters this shape; a ray that starts inside does not hit it.
		internal bool Ray (Vector3 o, Vector3 d, out float distance, out Vector3 normal) {
			Vector3 c = Centre, h = Half;
			distance = 0; normal = Vector3.zero;
			if (Round) {
				Vector3 oc = o - c;
				float b = Vector3.Dot(oc, d), q = b * b - (Vector3.Dot(oc, oc) - h.x * h.x);
				if (oc.magnitude <= h.x || q < 0) return false;
				distance = b * -1 - (float)Math.Sqrt(q);
				normal = (o + d * distance - c).normalized;
				return distance >= 0;
			}
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x - c.x, o.y - c.y, o.z - c.z }, ds = { d.x, d.y, d.z }, hs = { h.x, h.y, h.z };
			int axis = 0;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(ds[i]) < 1e-9f) { if (Math.Abs(os[i]) > hs[i]) return false; continue; }
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > near) { near = t1; axis = i; }
				far = Math.Min(far, t2);
			}
			if (near > far || near < 0) return false;
			distance = near;
			float sign = ds[axis] > 0 ? -1 : 1;
			normal = axis == 0 ? new Vector3(sign, 0, 0) : axis == 1 ? new Vector3(0, sign, 0) : new Vector3(0, 0, sign);
			return true;
		}

		// The height of the shape's top above the point (x, z), or NaN when the point is not over it.
		internal float Top (float x, float z) {
			Vector3 c = Centre, h = Half;
			if (Round) {
				float d2 = (x - c.x) * (x - c.x) + (z - c.z) * (z - c.z);
				return d2 < h.x * h.x ? c.y + (float)Math.Sqrt(h.x * h.x - d2) : float.NaN;
			}
			return Math.Abs(x - c.x) <= h.x && Math.Abs(z - c.z) <= h.z ? c.y + h.y : float.NaN;
		}

		internal Vector3 Scaled (Vector3 v) {
			Vector3 s = transform.lossyScale;
			return new Vector3(Math.Abs(v.x * s.x), Math.Abs(v.y * s.y), Math.Abs(v.z * s.z));
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Centre { get { return transform.TransformPoint(center); } }
		/// <summary>
		/// The box ignores the transform's rotation and stays aligned with the world axes, unlike
		/// Unity, which turns a box collider with its object.
		/// </summary>
		internal override Vector3 Half { get { return Scaled(size / 2); } }
	}

	public class SphereCollider : Collider {
		public Vector3 center;
		public float radius = 0.5f;
		internal override bool Round { get { return true; } }
		internal override Vector3 Centre { get { return transform.TransformPoint(center); } }
		internal override Vector3 Half {
			get { Vector3 s = Scaled(Vector3.one); float r = radius * Math.Max(s.x, Math.Max(s.y, s.z)); return new Vector3(r, r, r); }
		}
	}

	// A box of radius and height, that moves and lands on what lies under it.
	public class CharacterController : Collider {
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public bool isGrounded { get; private set; }
		internal override Vector3 Centre { get { return transform.TransformPoint(center); } }
		internal override Vector3 Half { get { return Scaled(new Vector3(radius, height / 2, radius)); } }

		// No walls: the bottom is set on the top of a collider that it crossed or ends just above.
		public void Move (Vector3 motion) {
			float before = Centre.y - Half.y;
			transform.position += motion;
			Vector3 c = Centre;
			float after = c.y - Half.y, ground = float.NegativeInfinity;
			foreach (Collider o in Physics.Colliders())
				if (!o.isTrigger && o.gameObject != gameObject) {
					float top = o.Top(c.x, c.z);
					if (before >= top - 0.01f && after <= top + 0.01f && top > ground) ground = top;
				}
			isGrounded = ground > float.NegativeInfinity;
			if (isGrounded) transform.position += new Vector3(0, ground - after, 0);
		}
	}

	public static class Physics {
		const int defaultLayers = ~(1 << 2);
		internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		internal static List<Collider> Colliders () { return Engine.all.OfType<Collider>().Where(c => c.Live).ToList(); }

		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return false;
			bool found = false;
			foreach (Collider c in Colliders()) {
				float t; Vector3 n;
				if ((layerMask & 1 << c.gameObject.layer) != 0 && c.Ray(origin, d, out t, out n) && t <= maxDistance && (!found || t < hitInfo.distance)) {
					found = true;
					hitInfo = new RaycastHit { point = origin + d * t, normal = n, distance = t, collider = c };
				}
			}
			return found;
		}
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance, int layerMask) { RaycastHit h; return Raycast(origin, direction, out h, maxDistance, layerMask); }
		public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance) { return Raycast(origin, direction, maxDistance, defaultLayers); }

		public static bool Linecast (Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) { return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask); }
		public static bool Linecast (Vector3 start, Vector3 end) { RaycastHit h; return Linecast(start, end, out h, defaultLayers); }

		public static Collider[] OverlapSphere (Vector3 position, float radius, int layerMask) {
			return Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0 && (c.Closest(position) - position).magnitude <= radius).ToArray();
		}

		// Each step: Enter once when a trigger starts to overlap another collider, Stay while it does, Exit when it stops.
		internal static void Triggers () {
			List<Collider> live = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
					if ((live[i].isTrigger || live[j].isTrigger) && live[i].gameObject != live[j].gameObject && live[i].Overlaps(live[j]))
						now.Add((live[i], live[j]));
			foreach ((Collider, Collider) p in now) Tell(p, contacts.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider, Collider) p in contacts.ToArray()) if (!now.Contains(p)) Tell(p, "OnTriggerExit");
			contacts = now;
		}

		static void Tell ((Collider a, Collider b) p, string message) {
			if (!p.a.destroyed && !p.b.destroyed) p.a.gameObject.SendMessage(message, p.b);
			if (!p.a.destroyed && !p.b.destroyed) p.b.gameObject.SendMessage(message, p.a);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;

		// A mass of 1: the force over one fixed step.
		public void AddForce (Vector3 force) { velocity += force * Engine.step; }

		/// <summary>
		/// Gravity always applies and the body passes through every collider, unlike Unity's
		/// Rigidbody, which has useGravity and collides.
		/// </summary>
		internal override void FixedTick () {
			velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
			transform.position += velocity * Time.deltaTime;
		}
	}

	// Walks in a straight line to its destination and stops there.
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		public bool updatePosition = true, updateRotation = true;
		public Vector3 velocity { get; private set; }
		Vector3 destination, simulated;
		bool hasDestination;

		/// <summary>
		/// The target is only stored and the result is always true, while Unity's agent returns
		/// false when the destination cannot be requested.
		/// </summary>
		public bool SetDestination (Vector3 target) { destination = target; hasDestination = true; return true; }

		internal override void FixedTick () {
			Vector3 from = updatePosition ? transform.position : simulated, gap = destination - from;
			float move = speed * Time.deltaTime;
			if (!hasDestination || gap.magnitude < 1e-4f) { velocity = Vector3.zero; simulated = from; return; }
			Vector3 dir = gap.normalized;
			simulated = gap.magnitude <= move ? destination : from + dir * move;
			// The agent is at full speed from the first step, while Unity's agent speeds up and
			// brakes by its acceleration.
			velocity = dir * speed;
			if (updatePosition) transform.position = simulated;
			Vector3 flat = new Vector3(dir.x, 0, dir.z);
			if (updateRotation && flat != Vector3.zero) transform.rotation = Quaternion.LookRotation(flat);
		}
	}
}
