// Part of the plain Unity engine stand-in (not Unity): cameras, colliders, raycasts and a simple overlap-based physics step.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float fieldOfView = 60f;
		public static Camera main { get { return Engine.Live().Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); } }
		float TanHalf { get { return Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }
		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * TanHalf * Aspect, (p.y / Screen.height * 2 - 1) * TanHalf, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((l.x / (l.z * TanHalf * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * TanHalf) + 1) / 2 * Screen.height, l.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 l = new Vector3((p.x / Screen.width * 2 - 1) * TanHalf * Aspect * p.z, (p.y / Screen.height * 2 - 1) * TanHalf * p.z, p.z);
			return transform.position + transform.rotation * l;
		}
	}

	public class Collider : Component {
		public bool enabled = true, isTrigger;
		internal virtual Bounds Local { get { return new Bounds(Vector3.zero, Vector3.one); } }
		internal Bounds bounds {
			get {
				Bounds l = Local, b = new Bounds(transform.TransformPoint(l.center), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(l.center + Vector3.Scale(l.extents, new Vector3(i % 2 * 2 - 1, i / 2 % 2 * 2 - 1, i / 4 * 2 - 1))));
				return b;
			}
		}
		internal Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
	}
	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero, size = Vector3.one;
		internal override Bounds Local { get { return new Bounds(center, size); } }
	}
	public class CharacterController : Collider {
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2f;
		internal override Bounds Local { get { return new Bounds(center, new Vector3(radius * 2, height, radius * 2)); } }
		/// <summary>Whether the last Move's downward step was stopped by a collider below.</summary>
		public bool isGrounded { get; private set; }
		/// <summary>Moves axis by axis; a step that would carry it into another solid collider is not taken.</summary>
		public void Move(Vector3 motion) {
			if (!enabled) return;
			isGrounded = false;
			foreach (Vector3 axis in new[] { Vector3.right, Vector3.up, Vector3.forward }) {
				Vector3 step = Vector3.Scale(motion, axis);
				List<Collider> before = Solids();
				transform.position += step;
				if (Solids().Except(before).Any()) { transform.position -= step; isGrounded |= step.y < 0; }
			}
		}
		/// <summary>The enabled non-trigger colliders it overlaps (touching is not overlapping), its own and its children's aside.</summary>
		List<Collider> Solids() {
			Bounds b = bounds;
			b.extents -= Vector3.one * 1e-4f;
			return Physics.Colliders().Where(c => !c.isTrigger && !Own(c.transform) && c.bounds.Intersects(b)).ToList();
		}
		bool Own(Transform t) { return t == transform || (t.parent != null && Own(t.parent)); }
		/// <summary>
		/// Unity's SimpleMove applies gravity and returns isGrounded. This stub adds no gravity,
		/// drops the y speed as Unity does, and always returns true.
		/// </summary>
		public bool SimpleMove(Vector3 speed) { Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime); return true; }
	}
	public class Rigidbody : Component {
		public Vector3 velocity = Vector3.zero;
		public float mass = 1;
		public bool isKinematic;
		internal bool useGravity = true;
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}
	public struct ContactPoint { public Vector3 point, normal; }
	public class Collision {
		public Collider collider;
		public ContactPoint[] contacts;
		public GameObject gameObject { get { Rigidbody r = collider.attachedRigidbody; return r ? r.gameObject : collider.gameObject; } }
	}

	public static class LayerMask {
		public static int NameToLayer(string layerName) { int l; return Engine.layers.TryGetValue(layerName, out l) ? l : -1; }
	}

	public static class Physics {
		internal static Vector3 gravity = new Vector3(0, -9.81f, 0);
		internal static IEnumerable<Collider> Colliders() { return Engine.Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Live).ToList(); }

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) { return Raycast(new Ray(origin, direction), out hitInfo, maxDistance); }
		/// <summary>
		/// Hits are tested against each collider's world-aligned bounds box, and the normal is
		/// taken from the box face that was hit. Unity tests the collider's real shape instead.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit { distance = Mathf.Infinity };
			foreach (Collider c in Colliders()) {
				Bounds b = c.bounds;
				float d;
				if (c.gameObject.layer == 2 || b.Contains(ray.origin) || !b.IntersectRay(ray, out d) || d > maxDistance || d >= hitInfo.distance) continue;
				Vector3 p = ray.GetPoint(d), n = Vector3.zero, q = p - b.center;
				if (Mathf.Abs(Mathf.Abs(q.x) - b.extents.x) < 1e-3f) n.x = Mathf.Sign(q.x);
				else if (Mathf.Abs(Mathf.Abs(q.y) - b.extents.y) < 1e-3f) n.y = Mathf.Sign(q.y);
				else n.z = Mathf.Sign(q.z);
				hitInfo = new RaycastHit { point = p, normal = n, distance = d, collider = c };
			}
			return hitInfo.collider != null;
		}
		/// <summary>
		/// Distance is measured to each collider's bounds box, not to its real shape as in Unity.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) {
			return Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Vector3.Distance(c.bounds.ClosestPoint(position), position) <= radius).ToArray();
		}

		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		internal static void Clear() { touching.Clear(); }
		/// <summary>
		/// Bodies move by their velocity with no collision response, and only enter messages are
		/// sent. Unity also pushes solid bodies apart and sends Stay and Exit messages.
		/// </summary>
		internal static void Step(float dt) {
			foreach (Rigidbody r in Engine.Live().SelectMany(g => g.components.OfType<Rigidbody>()).ToList()) {
				if (r.isKinematic) continue;
				if (r.useGravity) r.velocity += gravity * dt;
				r.transform.position += r.velocity * dt;
			}
			List<Collider> all = Colliders().ToList();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++) {
					Collider a = all[i], b = all[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((!ra && !rb) || ra == rb || !a.bounds.Intersects(b.bounds)) continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (!touching.Contains(pair)) Enter(a, b);
				}
			touching = now;
		}
		static void Enter(Collider a, Collider b) {
			if (a.isTrigger || b.isTrigger) {
				Notify(a, "OnTriggerEnter", b);
				Notify(b, "OnTriggerEnter", a);
				return;
			}
			Bounds ab = a.bounds, bb = b.bounds;
			Vector3 point = (Vector3.Max(ab.min, bb.min) + Vector3.Min(ab.max, bb.max)) / 2;
			Notify(a, "OnCollisionEnter", new Collision { collider = b, contacts = new[] { new ContactPoint { point = point, normal = (ab.center - bb.center).normalized } } });
			Notify(b, "OnCollisionEnter", new Collision { collider = a, contacts = new[] { new ContactPoint { point = point, normal = (bb.center - ab.center).normalized } } });
		}
		static void Notify(Collider c, string message, object arg) {
			if (!c.Live) return;
			c.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody r = c.attachedRigidbody;
			if (r && r.gameObject != c.gameObject) r.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}
	}
}
