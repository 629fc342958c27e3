// Stand-in for the game engine (not on these machines): the scene, the frame loop, messages,
// invokes, coroutines and the contacts the host opens. No rendering and no collision detection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>The host's scene loader: builds the objects of scene n.</summary>
		public static Action<int> sceneLoader;
		public static int loadedLevel = -1;
		public static readonly List<GameObject> objects = new List<GameObject>();

		internal static bool loading;
		internal static double time;
		static bool inFrame;
		static int frame;
		static int pendingLoad = -1;
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<GameObject[]> contacts = new List<GameObject[]>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		class Timer { public MonoBehaviour owner; public string method; public double due; public float rate; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public double due; public int frame; }

		// The newest object of that name, so that a command names the last copy made.
		public static GameObject Find(string name) { return objects.FindLast(go => go.name == name); }

		/// <summary>Takes a GameObject and its children out of the scene, to be a prefab.</summary>
		public static GameObject Prefab(GameObject go) {
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		public static void Run(int frames) {
			for (int i = 0; i < frames; i++) Step();
		}

		public static void Step() {
			inFrame = true;
			frame++;
			// Time moves in fixed 0.02-second frames, unlike Unity's real clock; frame 50 is 1.0
			// seconds.
			time = frame * (double)Time.deltaTime;
			Input.NextFrame();
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (!b.started && IsLive(b)) { b.started = true; Call(b, "Start", null); }
			Broadcast("FixedUpdate");
			// This stub has no collision detection, unlike Unity: bodies move by their own rule,
			// told only whether a host-opened contact has the other object below.
			foreach (Rigidbody body in Live<Rigidbody>()) body.Move(Resting(body.gameObject));
			foreach (GameObject[] c in contacts.ToArray())
				if (c[0] && c[1]) Collide(c[0], c[1], "OnCollisionStay"); else contacts.Remove(c);
			Broadcast("Update");
			RunTimers();
			RunRoutines();
			Broadcast("LateUpdate");
			foreach (AudioSource source in Live<AudioSource>()) source.Advance();
			GUI.elements.Clear();
			Broadcast("OnGUI");
			GUI.Click(null);
			inFrame = false;
			Flush();
			if (pendingLoad >= 0) {
				int n = pendingLoad;
				pendingLoad = -1;
				LoadNow(n);
			}
		}

		internal static void Load(int n) {
			if (inFrame) pendingLoad = n; else LoadNow(n);
		}

		static void LoadNow(int n) {
			foreach (GameObject go in objects.ToArray()) Kill(go);
			doomed.Clear(); timers.Clear(); routines.Clear(); contacts.Clear();
			loadedLevel = n;
			loading = true;
			try { sceneLoader?.Invoke(n); }
			finally { loading = false; }
			Broadcast("Awake");
			Flush();
		}

		// Contacts and triggers, opened and closed by the host.
		public static void Hit(GameObject a, GameObject b) {
			// Contacts exist only when the host opens them, unlike Unity, which finds them itself;
			// each frame then sends OnCollisionStay until Part removes the contact or either
			// object is gone.
			contacts.Add(new[] { a, b });
			Collide(a, b, "OnCollisionEnter");
		}
		public static void Part(GameObject a, GameObject b) {
			contacts.RemoveAll(c => c[0] == a && c[1] == b || c[0] == b && c[1] == a);
			Collide(a, b, "OnCollisionExit");
		}
		public static void Enter(GameObject a, GameObject trigger) {
			trigger.SendMessage("OnTriggerEnter", a.collider);
			a.SendMessage("OnTriggerEnter", trigger.collider);
		}
		public static void Leave(GameObject a, GameObject trigger) {
			trigger.SendMessage("OnTriggerExit", a.collider);
			a.SendMessage("OnTriggerExit", trigger.collider);
		}
		static void Collide(GameObject a, GameObject b, string message) {
			a.SendMessage(message, new Collision(b, a));
			b.SendMessage(message, new Collision(a, b));
		}
		static bool Resting(GameObject go) {
			return contacts.Exists(c => c[0] == go && c[1] && c[1].transform.position.y < go.transform.position.y
				|| c[1] == go && c[0] && c[0].transform.position.y < go.transform.position.y);
		}

		// Objects
		// A destroyed GameObject marks its components destroyed too.
		internal static bool IsLive(Component c) { return !c.destroyed && c.gameObject.active; }

		internal static List<Component> Live(Type type) {
			List<Component> found = new List<Component>();
			foreach (GameObject go in objects)
				if (go.active) found.AddRange(go.components.FindAll(type.IsInstanceOfType));
			return found;
		}
		static List<T> Live<T>() where T : Component { return Live(typeof(T)).ConvertAll(c => (T)c); }

		internal static void Destroy(Object o) {
			if (o) doomed.Add(o);
		}
		static void Flush() {
			foreach (Object o in doomed.ToArray()) Kill(o);
			doomed.Clear();
		}
		static void Kill(Object o) {
			o.destroyed = true;
			if (o is GameObject go) {
				objects.Remove(go);
				go.transform.parent = null;
				foreach (Component c in go.components) c.destroyed = true;
				foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			} else if (o is Component c) {
				c.gameObject.components.Remove(c);
			}
		}

		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = Clone(original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			// In this stub a copy made while a scene is loading gets no Awake from Instantiate,
			// unlike Unity, which wakes each copy at once.
			if (!loading)
				foreach (MonoBehaviour b in copy.GetComponentsInChildren<MonoBehaviour>()) Call(b, "Awake", null);
			return copy;
		}
		static GameObject Clone(GameObject original, Transform parent) {
			GameObject go = new GameObject(original.name) { tag = original.tag, active = original.active, isStatic = original.isStatic };
			go.transform.position = original.transform.position;
			go.transform.rotation = original.transform.rotation;
			go.transform.localScale = original.transform.localScale;
			go.transform.parent = parent;
			foreach (Component c in original.components)
				if (!(c is Transform)) go.Attach(c.Copy());
			foreach (Transform child in original.transform.children) Clone(child.gameObject, go.transform);
			return go;
		}

		// Messages by name: the most derived declaration, public or not, with 0 or 1 parameters.
		static void Broadcast(string message) {
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (IsLive(b)) Call(b, message, null);
		}

		internal static object Call(MonoBehaviour target, string name, object value) {
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method)) {
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = Array.Find(t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic),
						m => m.Name == name && m.GetParameters().Length <= 1);
				methods[(type, name)] = method;
			}
			if (method == null) return null;
			try {
				return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		// Invokes and coroutines, by method name, on Time.time.
		internal static void Invoke(MonoBehaviour owner, string method, float delay, float rate) {
			timers.Add(new Timer { owner = owner, method = method, due = time + delay, rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method) {
			timers.RemoveAll(t => ReferenceEquals(t.owner, owner) && t.method == method);
		}
		static void RunTimers() {
			foreach (Timer t in timers.ToArray()) {
				while (t.due <= time + 1e-6 && timers.Contains(t)) {
					if (t.owner.destroyed) { timers.Remove(t); break; }
					if (t.rate > 0) t.due += t.rate; else timers.Remove(t);
					if (IsLive(t.owner)) Call(t.owner, t.method, null);
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, string method) {
			if (Call(owner, method, null) is IEnumerator body) Resume(new Routine { owner = owner, body = body });
		}
		static void Resume(Routine r) {
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Console.Error.WriteLine(e); more = false; }
			routines.Remove(r);
			if (!more) return;
			// Only WaitForSeconds delays; any other yielded value resumes on the next frame,
			// whereas Unity waits for a yielded coroutine to finish.
			r.due = r.body.Current is WaitForSeconds wait ? time + wait.seconds : 0;
			r.frame = frame;
			routines.Add(r);
		}
		static void RunRoutines() {
			foreach (Routine r in routines.ToArray()) {
				if (r.owner.destroyed) routines.Remove(r);
				else if (r.frame < frame && r.due <= time + 1e-6) Resume(r);
			}
		}
	}
}
