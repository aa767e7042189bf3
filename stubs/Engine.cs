// Stand-in for Unity's player loop, the part that calls the scripts: Awake and OnEnable as a
// component is added, Start before its first frame, then FixedUpdate, Update, LateUpdate and the
// coroutines, destroying and scene loading at the end of each frame. The host calls Frame.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public static class Engine {
		internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static HashSet<Object> destroyed = new HashSet<Object> ();
		static HashSet<Component> awake = new HashSet<Component> ();
		static HashSet<Component> started = new HashSet<Component> ();
		static List<Routine> routines = new List<Routine> ();
		static int frame;
		static float time;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float until;
		}

		/// <summary>
		/// Starts afresh in the named scene, with no objects and no PlayerPrefs.
		/// </summary>
		public static void Reset (string scene = "") {
			PlayerPrefs.DeleteAll ();
			Input.held.Clear ();
			Time.timeScale = 1;
			Time.deltaTime = 0;
			SceneManager.toLoad = null;
			Clear (scene);
		}

		static void Clear (string scene) {
			objects.Clear ();
			destroyed.Clear ();
			awake.Clear ();
			started.Clear ();
			routines.Clear ();
			SceneManager.active = scene;
			Time.timeSinceLevelLoad = 0;
		}

		public static void Frame (float seconds = 0.02f) {
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ()) {
				if (started.Add (b)) {
					Send (b, "Start");
				}
			}
			if (Time.timeScale > 0) {
				Call ("FixedUpdate");
			}
			Call ("Update");
			Resume (false);
			Call ("LateUpdate");
			Resume (true);
			foreach (GameObject g in destroyed.OfType<GameObject> ().ToList ()) {
				Remove (g);
			}
			destroyed.Clear ();
			if (SceneManager.toLoad != null) {
				Clear (SceneManager.toLoad);
				SceneManager.toLoad = null;
				SceneManager.Loaded ();
			}
		}

		public static void Frames (int count, float seconds = 0.02f) {
			for (int i = 0; i < count; i++) {
				Frame (seconds);
			}
		}

		internal static IEnumerable<GameObject> Active () {
			return objects.Where (g => g.activeInHierarchy);
		}

		static List<MonoBehaviour> Behaviours () {
			return Active ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}

		static void Call (string method) {
			foreach (MonoBehaviour b in Behaviours ()) {
				if (started.Contains (b) && b.gameObject.activeInHierarchy) {
					Send (b, method);
				}
			}
		}

		// Messages are found by name, private or public, as the engine does.
		internal static void Send (Component c, string method, object value = null) {
			MethodInfo m = c.GetType ().GetMethod (method, Flags);
			if (m != null) {
				m.Invoke (c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new [] { value }, null);
			}
		}

		internal static void Enable (Component c) {
			if (awake.Add (c)) {
				Send (c, "Awake");
			}
			Send (c, "OnEnable");
		}

		static void Remove (GameObject g) {
			foreach (Transform child in g.transform) {
				Remove (child.gameObject);
			}
			g.transform.parent = null;
			objects.Remove (g);
		}

		// A coroutine runs to its first yield at once.
		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator body) {
			Step (new Routine { owner = owner, body = body });
		}

		static void Step (Routine r) {
			if (r.body.MoveNext ()) {
				r.frame = frame;
				r.until = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
				routines.Add (r);
			}
		}

		// null and WaitForSeconds resume after Update in a later frame, WaitForEndOfFrame at the
		// end of this one. Coroutines of inactive or destroyed objects stop.
		static void Resume (bool endOfFrame) {
			foreach (Routine r in routines.ToList ()) {
				GameObject g = r.owner.gameObject;
				bool ready = endOfFrame ? r.body.Current is WaitForEndOfFrame
					: r.frame < frame && time >= r.until && !(r.body.Current is WaitForEndOfFrame);
				if (!objects.Contains (g) || !g.activeInHierarchy) {
					routines.Remove (r);
				} else if (ready) {
					routines.Remove (r);
					Step (r);
				}
			}
		}
	}
}
