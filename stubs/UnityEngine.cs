// Stand-in for Unity's engine: objects and components, transforms, vectors, colours, time,
// PlayerPrefs kept in memory, scenes by name, and the state that animation, rendering and sound
// would act on. Nothing is drawn or heard; Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		public override string ToString () {
			return name + " (" + GetType () + ")";
		}

		// The object goes at the end of the frame.
		public static void Destroy (Object obj) {
			// Only destroyed GameObjects are removed, at the end of the frame; a destroyed
			// component stays on its object here, unlike Unity, which removes it.
			Engine.destroyed.Add (obj);
		}

		/// <summary>
		/// Children are not copied, and the components are shallow copies that keep their field
		/// references, unlike Unity, which clones the whole hierarchy and points internal
		/// references at the copies.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation, Transform parent) {
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.parent = parent;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component c in original.components.Skip (1)) {
				copy.Add ((Component)c.MemberwiseClone ());
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name = "New Game Object") {
			this.name = name;
			Engine.objects.Add (this);
			transform = new Transform ();
			Add (transform);
		}

		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			Add (component);
			return component;
		}

		internal void Add (Component component) {
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			if (activeInHierarchy) {
				Engine.Enable (component);
			}
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Deactivating calls no OnDisable, and activating enables only this object's own
		/// components and not its children's, unlike Unity.
		/// </summary>
		public void SetActive (bool value) {
			if (active == value) {
				return;
			}
			active = value;
			if (value) {
				components.ToList ().ForEach (Engine.Enable);
			}
		}

		// Calls the method on every component that has it, whether public or private.
		public void SendMessage (string methodName, object value = null) {
			foreach (Component c in components.ToList ()) {
				Engine.Send (c, methodName, value);
			}
		}

		/// <summary>
		/// A name containing '/' is matched whole here, unlike Unity, which reads it as a path.
		/// </summary>
		public static GameObject Find (string name) {
			return Engine.Active ().FirstOrDefault (g => g.name == name);
		}

		public static GameObject FindWithTag (string tag) {
			return FindGameObjectWithTag (tag);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Active ().Where (g => g.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine (this, routine);
		}

		public void StartCoroutine (string methodName, object value = null) {
			MethodInfo method = GetType ().GetMethod (methodName, Engine.Flags);
			StartCoroutine ((IEnumerator)method.Invoke (this, method.GetParameters ().Length == 0 ? null : new [] { value }));
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	/// <summary>
	/// Positions and angles add up along the parents; rotation and scale do not carry a child.
	/// </summary>
	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		// A new parent keeps the world position and angles.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Vector3 worldAngles = eulerAngles;
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
				position = worldPosition;
				eulerAngles = worldAngles;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles {
			get { return parentTransform == null ? localEulerAngles : parentTransform.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parentTransform == null ? value : value - parentTransform.eulerAngles; }
		}

		public Quaternion rotation {
			get { return new Quaternion { eulerAngles = eulerAngles }; }
			set { eulerAngles = value.eulerAngles; }
		}

		public Vector3 up {
			get {
				float z = eulerAngles.z * MathF.PI / 180;
				return new Vector3 (0 - MathF.Sin (z), MathF.Cos (z), 0);
			}
		}

		public IEnumerator GetEnumerator () {
			return children.ToList ().GetEnumerator ();
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return a + b * -1;
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp (t, 0, 1);
		}

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return MathF.Sqrt (d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public override string ToString () {
			return "(" + x.ToString ("0.##") + ", " + y.ToString ("0.##") + ", " + z.ToString ("0.##") + ")";
		}
	}

	/// <summary>
	/// Holds the Euler angles it stands for; no quaternion arithmetic is called.
	/// </summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color HSVToRGB (float H, float S, float V) {
			float h = (H - MathF.Floor (H)) * 6;
			int sector = (int)h;
			float f = h - sector;
			float p = V * (1 - S), q = V * (1 - S * f), t = V * (1 - S * (1 - f));
			switch (sector) {
				case 0: return new Color (V, t, p);
				case 1: return new Color (q, V, p);
				case 2: return new Color (p, V, t);
				case 3: return new Color (p, q, V);
				case 4: return new Color (t, p, V);
				default: return new Color (V, p, q);
			}
		}
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) {
			return value < min ? min : value > max ? max : value;
		}

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp (t, 0, 1);
		}

		public static float SmoothStep (float from, float to, float t) {
			t = Clamp (t, 0, 1);
			t = -2 * t * t * t + 3 * t * t;
			return to * t + from * (1 - t);
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
		public static float timeSinceLevelLoad;
	}

	/// <summary>
	/// Kept in memory for the run; each value keeps its type, and a missing or other-typed key
	/// reads 0, 0f or "".
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		static T Get<T> (string key, T missing) {
			return values.TryGetValue (key, out object value) && value is T typed ? typed : missing;
		}

		public static void SetInt (string key, int value) { values [key] = value; }
		public static int GetInt (string key) { return Get (key, 0); }
		public static void SetFloat (string key, float value) { values [key] = value; }
		public static float GetFloat (string key) { return Get (key, 0f); }
		public static void SetString (string key, string value) { values [key] = value; }
		public static string GetString (string key) { return Get (key, ""); }
		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static void DeleteAll () { values.Clear (); }
	}

	/// <summary>
	/// Keeps what the scripts set, so that it can be read: bools, pending triggers, the state
	/// last played, time and speed. No clip runs.
	/// </summary>
	public class Animator : Component {
		public float speed = 1;
		public float time;
		public string state = "";
		public readonly HashSet<string> triggers = new HashSet<string> ();
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool value) && value; }
		public void SetTrigger (string name) { triggers.Add (name); }
		public void ResetTrigger (string name) { triggers.Remove (name); }
		public void Play (string stateName) { state = stateName; }
		public void SetTime (double t) { time = (float)t; }

		/// <summary>
		/// layerIndex is ignored and the state is whatever Play last named, unlike Unity, where it
		/// reports the running state of that layer.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) {
			return new AnimatorStateInfo { state = state };
		}
	}

	public struct AnimatorStateInfo {
		internal string state;

		public bool IsName (string name) { return state == name; }
	}

	/// <summary>
	/// Counts what it is asked to play; no sound is made.
	/// </summary>
	public class AudioSource : Component {
		public int timesPlayed;
		public static AudioClip lastClipPlayedAtPoint;

		public void Play () { timesPlayed++; }

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			lastClipPlayedAtPoint = clip;
		}
	}

	public class AudioClip : Object {}
	public class Sprite : Object {}
	public class Material : Object {}

	/// <summary>
	/// Loads from the Resources folder copied beside the build; it ships sound files only.
	/// </summary>
	public static class Resources {
		public static Object Load (string path) {
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string file = Directory.Exists (folder) ? Directory.GetFiles (folder, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			return file == null ? null : new AudioClip { name = Path.GetFileNameWithoutExtension (file) };
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color (1, 1, 1);
	}

	public class Rigidbody2D : Component {
		/// <summary>
		/// The velocity is only stored and nothing moves the body, unlike Unity, whose physics
		/// applies the velocity each step.
		/// </summary>
		public Vector3 velocity;
	}

	public class Collider : Component {}
	public class Collider2D : Component {}

	public class BoxCollider2D : Collider2D {
		public bool isTrigger;
	}

	public static class Input {
		// The host says which buttons are held.
		public static readonly HashSet<string> held = new HashSet<string> ();

		public static bool GetButton (string buttonName) { return held.Contains (buttonName); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame {}

	public static class RenderSettings {
		public static Color ambientLight;
	}

	public static class Application {
		// The game's build file sets it, as the version of the assembly "Game".
		public static string version {
			get { return Assembly.Load ("Game").GetCustomAttribute<AssemblyInformationalVersionAttribute> ().InformationalVersion; }
		}
	}

	public class ExecuteInEditModeAttribute : Attribute {}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public enum LoadSceneMode { Single }

	/// <summary>
	/// A scene loads at the end of the frame: the old objects go and whoever plays the host fills
	/// the new one in sceneLoaded.
	/// </summary>
	public static class SceneManager {
		internal static string active = "";
		internal static string toLoad;
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static void LoadScene (string sceneName) { toLoad = sceneName; }
		public static Scene GetActiveScene () { return new Scene { name = active }; }
		internal static void Loaded () { sceneLoaded?.Invoke (GetActiveScene (), LoadSceneMode.Single); }
	}
}
