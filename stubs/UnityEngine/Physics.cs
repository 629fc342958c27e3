// Stand-in for the game engine (not on these machines): rigidbodies, colliders, contacts and the
// camera's projection. Nothing is detected: the host opens and closes contacts.
using System;

namespace UnityEngine {
	public static class Physics {
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public enum ForceMode { Force, VelocityChange }
	public enum RigidbodyInterpolation { None, Interpolate }

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public float drag, angularDrag, mass = 1;
		public bool freezeRotation;
		public RigidbodyInterpolation interpolation;
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) { Push(transform.rotation * force, mode); }
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) { Push(force, mode); }
		void Push(Vector3 force, ForceMode mode) {
			velocity += mode == ForceMode.VelocityChange ? force : force / mass * Time.deltaTime;
		}

		// One step: gravity, drag, no sinking into an object it rests on, then the move.
		internal void Move(bool resting) {
			velocity += Physics.gravity * Time.deltaTime;
			velocity *= Mathf.Clamp01(1 - drag * Time.deltaTime);
			if (resting && velocity.y < 0) velocity.y = 0;
			transform.position += velocity * Time.deltaTime;
		}
	}

	public class Collider : Component {
		public virtual Vector3 ClosestPointOnBounds(Vector3 point) { return transform.position; }
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Vector3 ClosestPointOnBounds(Vector3 point) {
			Vector3 s = transform.localScale;
			Vector3 mid = transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
			Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2;
			return new Vector3(Math.Clamp(point.x, mid.x - half.x, mid.x + half.x),
				Math.Clamp(point.y, mid.y - half.y, mid.y + half.y),
				Math.Clamp(point.z, mid.z - half.z, mid.z + half.z));
		}
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public readonly GameObject gameObject;
		public readonly ContactPoint[] contacts;
		public Transform transform { get { return gameObject.transform; } }

		// The one contact point is the other object's position clamped into the receiver's bounds.
		internal Collision(GameObject other, GameObject receiver) {
			gameObject = other;
			Vector3 at = other.transform.position;
			contacts = new[] { new ContactPoint { point = receiver.collider ? receiver.collider.ClosestPointOnBounds(at) : at } };
		}
	}

	// A perspective view along +z from the camera's position.
	public class Camera : Component {
		public float fieldOfView = 60;

		Vector3 Half(float depth) {
			float h = depth * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3(h * Screen.width / Screen.height, h, 0);
		}
		public Vector3 WorldToViewportPoint(Vector3 point) {
			Vector3 d = point - transform.position, half = Half(d.z);
			return new Vector3(0.5f + d.x / (2 * half.x), 0.5f + d.y / (2 * half.y), d.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 point) {
			Vector3 half = Half(point.z);
			return transform.position + new Vector3((point.x - 0.5f) * 2 * half.x, (point.y - 0.5f) * 2 * half.y, point.z);
		}
	}
}
