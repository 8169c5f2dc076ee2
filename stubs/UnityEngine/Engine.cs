// A stand-in for the Unity engine: the host's frame loop, time, input, raycasts, physics and level loading.
// Not Unity: the host calls Engine.Frame() once a frame; physics has no gravity and no collision response.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float frameTime = 1 / 60f;
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frames;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
		}

		// An empty scene at time 0 with nothing held.
		public static void Reset() {
			objects.Clear();
			routines.Clear();
			touching.Clear();
			frames = 0;
			Time.time = 0;
			Input.keys.Clear();
			Input.held.Clear();
			Input.mouseUp = false;
		}

		// One frame: Start where due, then Update, coroutines, the bodies' moves and the triggers.
		public static void Frame() {
			foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(s => !s.started && Runs(s))) {
				script.started = true;
				Call(script, "Start");
			}
			foreach (MonoBehaviour script in Live<MonoBehaviour>().Where(s => s.started)) {
				Call(script, "Update");
			}
			foreach (Routine routine in routines.ToArray()) {
				if (Time.time >= routine.until) {
					Resume(routine);
				}
			}
			foreach (Rigidbody body in Live<Rigidbody>()) {
				body.transform.position += body.velocity * frameTime;
			}
			Collider[] colliders = Live<Collider>();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					Touch(colliders[i], colliders[j]);
				}
			}
			Input.held = new HashSet<KeyCode>(Input.keys);
			// Time moves a fixed 1/60 s per frame here, whereas Unity measures the real time
			// elapsed.
			Time.time = ++frames * frameTime;
		}

		internal static T[] Live<T>() where T : Component {
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		static bool Runs(MonoBehaviour script) {
			return script && script.enabled && script.gameObject.activeInHierarchy;
		}

		// Calls a script's method by name, as Unity does; what it throws is printed and the frame goes on.
		static void Call(MonoBehaviour script, string method, params object[] args) {
			if (!Runs(script)) {
				return;
			}
			try {
				script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException);
			}
		}

		internal static void Resume(Routine routine) {
			routines.Remove(routine);
			if (!Runs(routine.owner)) {
				return;
			}
			try {
				if (routine.body.MoveNext()) {
					routine.until = Time.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
					routines.Add(routine);
				}
			} catch (Exception e) {
				Console.WriteLine(e);
			}
		}

		static bool Overlap(Collider a, Collider b) {
			Vector3 d = a.transform.position - b.transform.position, e = a.extents + b.extents;
			return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
		}

		// A trigger and another collider of its kind that first overlap both get OnTriggerEnter(2D).
		static void Touch(Collider a, Collider b) {
			// Only OnTriggerEnter is sent here, and neither collider needs a Rigidbody. Unity also
			// sends Stay and Exit, and it needs a Rigidbody on one of the pair.
			if (!(a.isTrigger || b.isTrigger) || (a is Collider2D) != (b is Collider2D)) {
				return;
			}
			if (!a || !b || !Overlap(a, b)) {
				touching.Remove((a, b));
			} else if (touching.Add((a, b))) {
				string method = a is Collider2D ? "OnTriggerEnter2D" : "OnTriggerEnter";
				Send(a, method, b);
				Send(b, method, a);
			}
		}

		static void Send(Collider to, string method, Collider other) {
			foreach (MonoBehaviour script in to.gameObject.components.OfType<MonoBehaviour>().ToArray()) {
				Call(script, method, other);
			}
		}
	}

	public static class Time {
		public static float time;
	}

	// The host sets the keys held and the pointer each frame; mouseUp is the frame the button is released.
	public static class Input {
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool mouseUp;

		public static bool GetKey(KeyCode key) {
			return keys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key) {
			return keys.Contains(key) && !held.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key) {
			return !keys.Contains(key) && held.Contains(key);
		}

		// Unity's default keys with no smoothing: D minus A, W minus S.
		public static float GetAxis(string axisName) {
			return axisName == "Horizontal" ? Axis(KeyCode.D, KeyCode.A) : Axis(KeyCode.W, KeyCode.S);
		}

		static float Axis(KeyCode plus, KeyCode minus) {
			return (GetKey(plus) ? 1 : 0) - (GetKey(minus) ? 1 : 0);
		}

		/// <summary>
		/// Only button 0 is ever reported released here, while Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonUp(int button) {
			return button == 0 && mouseUp;
		}
	}

	public static class Physics {
		public static RaycastHit[] RaycastAll(Ray ray) {
			return Hits(ray, float.PositiveInfinity);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = Hits(ray, maxDistance).OrderBy(h => h.distance).FirstOrDefault();
			return hitInfo.collider != null;
		}

		// The ray against each collider's box; one that starts inside a box does not hit it.
		static RaycastHit[] Hits(Ray ray, float maxDistance) {
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider collider in Engine.Live<Collider>().Where(c => !(c is Collider2D))) {
				Vector3 low = collider.transform.position - collider.extents, high = collider.transform.position + collider.extents;
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3; i++) {
					float t1 = (low[i] - ray.origin[i]) / ray.direction[i], t2 = (high[i] - ray.origin[i]) / ray.direction[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && !Inside(ray.origin, low, high)) {
					hits.Add(new RaycastHit { collider = collider, distance = near });
				}
			}
			return hits.ToArray();
		}

		static bool Inside(Vector3 point, Vector3 low, Vector3 high) {
			return point.x > low.x && point.x < high.x && point.y > low.y && point.y < high.y && point.z > low.z && point.z < high.z;
		}
	}

	public static class Application {
		// Level scenes are not written: a level is an empty root GameObject of its name.
		public static void LoadLevelAdditive(string name) {
			new GameObject(name);
			Debug.Log("loaded level " + name);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}
}
