// Stand-in for the Unity engine's camera and physics, kept plain: box colliders aligned with the
// axes, bodies that move by their velocity, no gravity and no collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Ray {
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit {
		public Transform transform;
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public Vector3 relativeVelocity;
		public Collider collider;
		public Transform transform;
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;

		// The first live camera whose object is tagged "MainCamera".
		public static Camera main {
			get {
				foreach (GameObject go in Engine.SceneObjects()) {
					Camera camera = go.GetComponent<Camera>();
					if (camera && go.tag == "MainCamera") {
						return camera;
					}
				}
				return null;
			}
		}
		// From the world point under the screen point, straight into the scene (+z).
		public Ray ScreenPointToRay(Vector3 position) {
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 at = transform.position;
			return new Ray(new Vector3(at.x + (position.x - Screen.width / 2f) * unit, at.y + (position.y - Screen.height / 2f) * unit, at.z), new Vector3(0, 0, 1));
		}
	}

	// An axis-aligned box of the given size round its object's position.
	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);
		static int count;
		internal int id = ++count;

		internal override Component CopyFor(GameObject go) {
			Collider copy = (Collider)base.CopyFor(go);
			copy.id = ++count;
			return copy;
		}

		internal Vector3 min { get { return transform.position - size / 2; } }
		internal Vector3 max { get { return transform.position + size / 2; } }
		internal bool Overlaps(Collider other) {
			Vector3 a = min, b = max, c = other.min, d = other.max;
			return a.x <= d.x && c.x <= b.x && a.y <= d.y && c.y <= b.y && a.z <= d.z && c.z <= b.z;
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;

		public void AddForce(Vector3 force) {
			velocity += force / mass * Time.deltaTime;
		}
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) {
			float distance = (transform.position - explosionPosition).magnitude;
			if (distance > explosionRadius) {
				return;
			}
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
			velocity += (transform.position - from).normalized * (explosionForce * (1 - distance / explosionRadius) / mass);
		}
	}

	public static class Physics {
		// The nearest enabled collider (triggers too) that the ray crosses.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in Engine.Colliders()) {
				// Because near starts at 0, a ray whose origin lies inside a box hits it at
				// distance 0, unlike Unity's Raycast, which does not report colliders that the ray
				// starts inside.
				float near = 0, far = float.MaxValue;
				Vector3 min = c.min, max = c.max;
				if (Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref near, ref far)
					&& Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref near, ref far)
					&& Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref near, ref far)
					&& (!found || near < hitInfo.distance)) {
					hitInfo = new RaycastHit { transform = c.transform, collider = c, distance = near, point = ray.origin + ray.direction * near };
					found = true;
				}
			}
			return found;
		}
		static bool Slab(float origin, float direction, float min, float max, ref float near, ref float far) {
			if (Math.Abs(direction) < 1e-6f) {
				return origin >= min && origin <= max;
			}
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
		// The colliders whose box comes within radius of the position.
		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			List<Collider> found = new List<Collider>();
			foreach (Collider c in Engine.Colliders()) {
				Vector3 min = c.min, max = c.max;
				Vector3 closest = new Vector3(Math.Clamp(position.x, min.x, max.x), Math.Clamp(position.y, min.y, max.y), Math.Clamp(position.z, min.z, max.z));
				if ((closest - position).magnitude <= radius) {
					found.Add(c);
				}
			}
			return found.ToArray();
		}
	}
}
