// Stand-in for the game engine (not on these machines): objects, GameObjects, components, transforms.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object compares as null, as in the engine.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object o) { Engine.Destroy(o); }
		public static Object Instantiate(Object original) {
			// Anything but a GameObject fails the cast here, unlike the engine, which also clones
			// a component's object and returns the copied component.
			Transform t = ((GameObject)original).transform;
			return Engine.Instantiate((GameObject)original, t.position, t.rotation);
		}
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate((GameObject)original, position, rotation);
		}
		public static Object FindObjectOfType(Type type) {
			List<Component> found = Engine.Live(type);
			return found.Count > 0 ? found[0] : null;
		}
		public static Object[] FindObjectsOfType(Type type) {
			List<Component> found = Engine.Live(type);
			Array typed = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) typed.SetValue(found[i], i);
			return (Object[])typed;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public bool active = true;
		public bool isStatic;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Engine.objects.Add(this);
		}

		internal Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T AddComponent<T>() where T : Component, new() {
			T c = (T)Attach(new T());
			if (c is MonoBehaviour b && !Engine.loading && Engine.objects.Contains(this)) Engine.Call(b, "Awake", null);
			return c;
		}
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		/// <summary>
		/// Collects from every child regardless of active here, unlike the engine, which by default
		/// skips inactive children.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type) {
			List<Component> found = new List<Component>();
			Collect(type, found);
			return found.ToArray();
		}
		public T[] GetComponentsInChildren<T>() where T : Component {
			return Array.ConvertAll(GetComponentsInChildren(typeof(T)), c => (T)c);
		}
		void Collect(Type type, List<Component> found) {
			found.AddRange(components.FindAll(type.IsInstanceOfType));
			foreach (Transform child in transform.children) child.gameObject.Collect(type, found);
		}
		public bool CompareTag(string t) { return tag == t; }
		public void SendMessage(string message, object value = null) {
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && Engine.IsLive(b)) Engine.Call(b, message, value);
		}
		public static GameObject FindWithTag(string t) {
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return Engine.objects.Find(go => go.active && go.tag == t);
		}
		public static GameObject FindGameObjectWithTag(string t) { return FindWithTag(t); }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
		public Collider collider { get { return gameObject.collider; } }

		internal Component Copy() {
			Component c = (Component)MemberwiseClone();
			c.destroyed = false;
			if (c is MonoBehaviour b) b.started = false;
			return c;
		}
	}

	// Positions and rotations are kept in world space; the parent only makes the hierarchy.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if ((object)parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null) value.children.Add(this);
			}
		}
		/// <summary>
		/// Matches only a direct child's exact name here; the engine also accepts a slash-separated
		/// path.
		/// </summary>
		public Transform Find(string childName) { return children.Find(c => c.gameObject.name == childName); }
		public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }
		public void LookAt(Vector3 point) {
			Vector3 d = point - position;
			float yaw = (float)Math.Atan2(d.x, d.z), pitch = -(float)Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			rotation = Quaternion.Euler(pitch * Mathf.Rad2Deg, yaw * Mathf.Rad2Deg, 0);
		}
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}
}
