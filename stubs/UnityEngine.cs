// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which
// can't be had here. It holds only the members that src/ calls, and the host's part (Engine): the
// scene, the frame loop and the scene builders. It is the screen and the speakers too: what a player
// would see or hear comes out as one line, and the value is kept for a test to read back.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// A copy of original with copies of its components, in the scene at position.
		/// </summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = new GameObject (original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			foreach (Component component in original.components) {
				if (!(component is Transform)) {
					copy.components.Add (component.CopyTo (copy));
				}
			}
			Console.WriteLine (copy.name + " appears at " + position);
			return copy;
		}

		/// <summary>
		/// The object leaves the scene and gets no more calls.
		/// </summary>
		public static void Destroy (GameObject obj)
		{
			Engine.Unload (obj);
			Engine.scene.Remove (obj);
			Console.WriteLine (obj.name + " is destroyed");
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		internal bool destroyed;
		bool active = true;
		public readonly Transform transform;
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public bool activeSelf { get { return active; } }

		internal bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (active != value) {
				active = value;
				Console.WriteLine (name + (value ? " is shown" : " is hidden"));
			}
		}

		public T GetComponent<T> () where T : class
		{
			foreach (Component component in components) {
				if (component is T) {
					return component as T;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Active objects only, as the engine does.
		/// </summary>
		public static GameObject Find (string name)
		{
			return Engine.scene.Find (found => found.name == name && found.activeInHierarchy);
		}

		/// <summary>
		/// Calls that method, private ones too, on each component that has it.
		/// </summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (Component component in components.ToArray ()) {
				Engine.Call (component, methodName, value);
			}
		}
	}

	public class Component : Object {
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component CopyTo (GameObject owner)
		{
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		public static void print (object message)
		{
			Console.WriteLine (message);
		}
	}

	public class Transform : Component {
		readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		Vector3 scale = new Vector3 (1, 1, 1);
		public Vector3 position;

		public Vector3 localScale {
			get { return scale; }
			set {
				if (!scale.Equals (value)) {
					scale = value;
					Console.WriteLine (gameObject.name + " scales to " + value);
				}
			}
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
			}
		}

		/// <summary>
		/// Follows a path of child names such as "a/b/c"; null when a name is missing.
		/// </summary>
		public Transform Find (string path)
		{
			Transform found = this;
			foreach (string childName in path.Split ('/')) {
				found = found.children.Find (child => child.gameObject.name == childName);
				if (found == null) {
					return null;
				}
			}
			return found;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion (); } }
	}

	public static class Mathf {
		public static float Max (float a, float b)
		{
			return Math.Max (a, b);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}
	}

	public static class Time {
		static readonly DateTime startup = Process.GetCurrentProcess ().StartTime;

		public static float realtimeSinceStartup { get { return (float)(DateTime.Now - startup).TotalSeconds; } }
	}

	public static class Debug {
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Application {
		public static void Quit ()
		{
			Console.WriteLine ("The application quits");
			Engine.quit = true;
		}
	}

	public class Animator : Component {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public bool playing = true;
		public string state;
		public float normalizedTime;

		public bool GetBool (string name)
		{
			return bools.ContainsKey (name) && bools [name];
		}

		public void SetBool (string name, bool value)
		{
			if (GetBool (name) != value) {
				bools [name] = value;
				Console.WriteLine (gameObject.name + ": " + name + " = " + value);
			}
		}

		public void Play (string stateName, int layer, float normalizedTime)
		{
			state = stateName;
			this.normalizedTime = normalizedTime;
			playing = true;
			Console.WriteLine (gameObject.name + " plays " + stateName + " from " + normalizedTime);
		}

		public void Stop ()
		{
			playing = false;
			Console.WriteLine (gameObject.name + " stops");
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public readonly List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			played.Add (clip);
			Console.WriteLine (gameObject.name + " plays " + clip.name);
		}
	}

	public class Canvas : Component {
	}

	public class Collider2D : Component {
	}

	/// <summary>
	/// The host's part of the engine: the scene, the scene builders by build index, and the frames.
	/// </summary>
	public static class Engine {
		public static readonly List<GameObject> scene = new List<GameObject> ();
		public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action> ();
		public static bool quit;

		/// <summary>
		/// Empties the scene and runs the builder registered for that build index.
		/// </summary>
		public static void Load (int sceneBuildIndex)
		{
			foreach (GameObject obj in scene.ToArray ()) {
				Unload (obj);
			}
			scene.Clear ();
			builders [sceneBuildIndex] ();
		}

		/// <summary>
		/// The object gets no more calls; OnDestroy for each component that had Awake.
		/// </summary>
		internal static void Unload (GameObject obj)
		{
			obj.destroyed = true;
			foreach (Component component in obj.components.ToArray ()) {
				if (component.awoken) {
					Call (component, "OnDestroy", null);
				}
			}
		}

		/// <summary>
		/// Leaves an empty scene, no controllers and no quit, as a new start does.
		/// </summary>
		public static void Reset ()
		{
			builders.Clear ();
			scene.Clear ();
			quit = false;
			Rewired.ReInput.Reset ();
		}

		/// <summary>
		/// One frame: Awake for every component of an active object that has not had it, then
		/// Start once, then FixedUpdate, then Update. Hidden objects get nothing.
		/// </summary>
		public static void Frame ()
		{
			Rewired.ReInput.NextFrame ();
			GameObject[] objects = scene.ToArray ();
			foreach (string step in new string[] { "Awake", "Start", "FixedUpdate", "Update" }) {
				foreach (GameObject obj in objects) {
					foreach (Component component in obj.components.ToArray ()) {
						if (obj.destroyed || !obj.activeInHierarchy) {
							break;
						}
						if (step == "Awake" ? component.awoken : step == "Start" ? component.started || !component.awoken : !component.started) {
							continue;
						}
						component.awoken = true;
						component.started = step != "Awake";
						Call (component, step, null);
					}
				}
			}
		}

		internal static void Call (Component component, string methodName, object value)
		{
			MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) {
				try {
					method.Invoke (component, value == null ? null : new object[] { value });
				} catch (TargetInvocationException e) {
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				}
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		string shown;

		public string text {
			get { return shown; }
			set {
				shown = value;
				Console.WriteLine (gameObject.name + " says: " + value);
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (int sceneBuildIndex)
		{
			Console.WriteLine ("Scene " + sceneBuildIndex + " loads");
			Engine.Load (sceneBuildIndex);
		}
	}
}
