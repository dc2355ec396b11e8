// Stand-in for the Unity engine (UnityEngine): only the members the scripts call, plus Engine,
// which plays the engine's part for a host: scenes in build order, scene loading and the frame loop.
// What a player would see or hear is written as one line through Debug.Log, to standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static (string name, Action build)[] scenes;
		public static List<GameObject> objects = new List<GameObject> ();
		public static bool building, quit;
		internal static double time;
		internal static List<(double due, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)> ();

		public static void Load (int index) {
			Debug.Log ("Scene " + scenes [index].name + " loaded");
			objects.Clear ();
			invokes.Clear ();
			Application.loadedLevel = index;
			building = true;
			try {
				scenes [index].build ();
			} finally {
				building = false;
			}
		}

		/// Start once on each active MonoBehaviour not started yet, Update on each active one,
		/// then game time advances and due Invokes run.
		public static void RunFrame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Func<MonoBehaviour, bool> live = b => b.gameObject.activeInHierarchy && objects.Contains (b.gameObject);
			List<MonoBehaviour> behaviours = objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour b in behaviours) {
				if (!b.started && live (b)) {
					b.started = true;
					Send (b, "Start", null);
				}
			}
			foreach (MonoBehaviour b in behaviours) {
				if (b.started && live (b)) {
					Send (b, "Update", null);
				}
			}
			time += Time.deltaTime;
			foreach (var i in invokes.Where (i => i.due <= time).ToList ()) {
				invokes.Remove (i);
				Send (i.target, i.method, null);
			}
		}

		/// Calls the named method, private ones too, with arg if it takes one.
		internal static void Send (object target, string method, object arg) {
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) {
				Call (target, m, m.GetParameters ().Length == 1 ? new [] { arg } : new object[0]);
			}
		}

		/// A script's exception is logged as the engine's console does, and the game goes on.
		public static void Call (object target, MethodInfo m, object[] args) {
			try {
				m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}
	}

	public class Object {
		public virtual string name { get; set; }

		public static T FindObjectOfType<T> () where T : Object {
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public sealed class GameObject : Object {
		/// <summary>
		/// Any string can be set as a tag here, while Unity throws when a tag not defined in the
		/// project is assigned.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			if (value != active && !Engine.building) {
				Debug.Log (name + (value ? " shown" : " hidden"));
			}
			active = value;
		}

		/// <summary>
		/// An undefined tag simply compares unequal here, while Unity reports an error for it.
		/// </summary>
		public bool CompareTag (string tag) {
			return this.tag == tag;
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		/// <summary>
		/// A message that nothing handles passes silently here. Unity's SendMessage logs an error
		/// when no receiver is found, and it calls only script methods.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			if (activeInHierarchy) {
				foreach (Component c in components.ToList ()) {
					Engine.Send (c, methodName, value);
				}
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public bool CompareTag (string tag) {
			return gameObject.CompareTag (tag);
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((Engine.time + time, this, methodName));
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;

		/// The rotation as angles in degrees about x, y and z, applied z first, then x, then y.
		public Vector3 eulerAngles {
			// The angles come out from -90 to 90 for x and from -180 to 180 for y and z, while
			// Unity's eulerAngles gives each in 0 to 360.
			get {
				Quaternion q = rotation;
				return new Vector3 ((float) (Math.Asin (Math.Clamp (2 * (q.w * q.x - q.y * q.z), -1f, 1f)) * 180 / Math.PI),
					(float) (Math.Atan2 (2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y)) * 180 / Math.PI),
					(float) (Math.Atan2 (2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z)) * 180 / Math.PI));
			}
		}
		List<Transform> children = new List<Transform> ();

		public Transform GetChild (int index) {
			return children [index];
		}

		public void SetParent (Transform parent) {
			if (this.parent != null) {
				this.parent.children.Remove (this);
			}
			this.parent = parent;
			if (parent != null) {
				parent.children.Add (this);
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// The rotation by z, then x, then y degrees.
		public static Quaternion Euler (float x, float y, float z) {
			double hx = x * Math.PI / 360, hy = y * Math.PI / 360, hz = z * Math.PI / 360;
			double sx = Math.Sin (hx), cx = Math.Cos (hx), sy = Math.Sin (hy), cy = Math.Cos (hy), sz = Math.Sin (hz), cz = Math.Cos (hz);
			return new Quaternion ((float) (cy * sx * cz + sy * cx * sz), (float) (sy * cx * cz - cy * sx * sz),
				(float) (cy * cx * sz - sy * sx * cz), (float) (cy * cx * cz + sy * sx * sz));
		}
	}

	public class Collider : Component {
	}

	public class Renderer : Component {
		public Material sharedMaterial;
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class Texture : Object {
	}

	public class Sprite : Object {
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools [name] = value;
		}

		public bool GetBool (string name) {
			return bools.TryGetValue (name, out bool value) && value;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
			Debug.Log (name + " plays");
		}

		public void Stop () {
			isPlaying = false;
			Debug.Log (name + " stops");
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}

	/// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return ints.TryGetValue (key, out int value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static string bundleIdentifier;

		/// <summary>
		/// The scene is rebuilt before this returns, so the rest of the calling method runs after
		/// the swap, whereas Unity finishes the load in a later frame. An unknown name gives index
		/// -1, which throws here.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.Load (Array.FindIndex (Engine.scenes, s => s.name == name));
		}

		public static void LoadLevel (int index) {
			Engine.Load (index);
		}

		public static void OpenURL (string url) {
			Debug.Log ("Opening URL " + url);
		}

		public static void Quit () {
			Debug.Log ("Application quit");
			Engine.quit = true;
		}
	}

	/// There is no JVM here: each call logs the Java call it stands for.
	public class AndroidJavaObject {
		string javaName;

		internal AndroidJavaObject (string javaName) {
			this.javaName = javaName;
		}

		public T GetStatic<T> (string fieldName) {
			Debug.Log ("Java: " + javaName + "." + fieldName);
			return (T) (object) new AndroidJavaObject (javaName + "." + fieldName);
		}

		public void CallStatic (string methodName, params object[] args) {
			Debug.Log ("Java: " + javaName + "." + methodName + "(" + string.Join (", ", args) + ")");
		}

		public override string ToString () {
			return javaName;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) {
			Debug.Log ("Java: class " + className);
		}
	}
}
