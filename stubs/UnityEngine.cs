// Stand-in for the Unity engine's core (UnityEngine, UnityEngine.SceneManagement): objects and
// components, the player loop with coroutines on scaled time, scene loading, input, player prefs and
// Application, with only the members that the game's scripts and the example call. Host is the
// engine's own side, which the example drives in its place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		// False for null or destroyed, as the engine answers.
		public static implicit operator bool (Object o) {
			return o != null && !o.destroyed;
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}

		public static void DestroyImmediate (Object target) {
			GameObject gameObject = (GameObject)target;
			if (!gameObject) {
				return;
			}
			gameObject.destroyed = true;
			Host.objects.Remove (gameObject);
			foreach (Component component in gameObject.components) {
				Host.Send (component, "OnDisable");
				Host.Send (component, "OnDestroy");
				component.destroyed = true;
			}
		}

		// Components of live, active objects only.
		public static T[] FindObjectsOfType<T> () {
			return Host.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToArray ();
		}
	}

	public class GameObject : Object {

		internal List<Component> components = new List<Component> ();
		internal bool kept;
		bool active = true;

		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			Host.objects.Add (this);
			AddComponent<Transform> ();
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeInHierarchy {
			get { return active && !destroyed; }
		}

		public void SetActive (bool value) {
			if (active != value && !Host.building) {
				Console.WriteLine ((value ? "shown: " : "hidden: ") + name);
			}
			active = value;
		}

		// Awake runs at once, then OnEnable if the object still lives; a RectTransform takes the
		// Transform's place.
		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.gameObject = this;
			component.name = name;
			if (component is Transform) {
				components.Remove (transform);
				transform = component as Transform;
			}
			components.Add (component);
			Host.Send (component, "Awake");
			if (this) {
				Host.Send (component, "OnEnable");
			}
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public static GameObject Find (string name) {
			return Host.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {

		internal bool started;

		// Runs to its first yield now; the rest runs in the frames' coroutine step.
		public void StartCoroutine (IEnumerator routine) {
			Host.Step (new Host.Routine { owner = this, steps = routine });
		}
	}

	public class Transform : Component {

		public Vector3 localPosition;
		public Quaternion rotation;

		public void Translate (float x, float y, float z) {
			localPosition = new Vector3 (localPosition.x + x, localPosition.y + y, localPosition.z + z);
		}
	}

	public class RectTransform : Transform {
	}

	// The engine's side: the build list that the host registers, and the frames it steps.
	public static class Host {

		public const float frameLength = 0.02f;
		public static Dictionary<int, Action> scenes = new Dictionary<int, Action> ();
		public static bool quit;

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static bool building;
		internal static int? pendingScene;
		static double time;
		static List<Routine> routines = new List<Routine> ();

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double wake;
		}

		// A new run of the game: no objects, no ads, the prefs read from prefsFile, scene 0.
		public static void Boot (string prefsFile) {
			foreach (GameObject gameObject in objects.ToArray ()) {
				Object.DestroyImmediate (gameObject);
			}
			routines.Clear ();
			time = 0;
			Time.timeScale = 1;
			quit = false;
			Input.Clear ();
			ChartboostSDK.Chartboost.ready.Clear ();
			AppTrackerUnitySDK.AppTrackerAndroid.Reset ();
			UnityEngine.Advertisements.Advertisement.initialized = false;
			PlayerPrefs.Load (prefsFile);
			LoadScene (0);
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds / frameLength); i++) {
				Frame ();
			}
		}

		// Start for each new behaviour, Update for each one, then coroutines; a scene load asked
		// for in the frame happens at its end.
		public static void Frame () {
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour> ()) {
				if (!behaviour.started && behaviour.gameObject.activeInHierarchy) {
					behaviour.started = true;
					Send (behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour> ()) {
				if (behaviour.started && behaviour.gameObject.activeInHierarchy) {
					Send (behaviour, "Update");
				}
			}
			foreach (Routine routine in routines.ToArray ()) {
				if (!routine.owner) {
					routines.Remove (routine);
				} else if (time >= routine.wake) {
					Step (routine);
				}
			}
			Input.Clear ();
			if (pendingScene != null) {
				LoadScene (pendingScene.Value);
			}
			time += frameLength * Time.timeScale;
		}

		// Calls a method by name, public or not, as the engine sends its messages; what it throws
		// goes to the log.
		public static void Send (Component target, string message, params object[] arguments) {
			MethodInfo method = target.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) {
				return;
			}
			try {
				method.Invoke (target, arguments);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
		}

		internal static void Step (Routine routine) {
			routines.Remove (routine);
			try {
				if (!routine.steps.MoveNext ()) {
					return;
				}
			} catch (Exception e) {
				Console.Error.WriteLine (e);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.wake = time + (wait != null ? wait.seconds : 0);
			routines.Add (routine);
		}

		static void LoadScene (int scene) {
			pendingScene = null;
			foreach (GameObject gameObject in objects.ToArray ()) {
				if (!gameObject.kept) {
					Object.DestroyImmediate (gameObject);
				}
			}
			building = true;
			scenes [scene] ();
			building = false;
			Console.WriteLine ("scene " + scene + " loaded");
		}
	}

	public static class Time {

		public static float timeScale = 1;
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public enum KeyCode {
		Escape
	}

	public struct Touch {

		public Vector2 position;
		public Vector2 deltaPosition;
	}

	// What the host sets for one frame.
	public static class Input {

		public static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static bool mouseButtonDown;
		public static bool mouseButton;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];

		public static bool GetKeyDown (KeyCode key) {
			return keysDown.Contains (key);
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseButtonDown;
		}

		public static bool GetMouseButton (int button) {
			return button == 0 && mouseButton;
		}

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch (int index) {
			return touches [index];
		}

		internal static void Clear () {
			keysDown.Clear ();
			mouseButtonDown = mouseButton = false;
			touches = new Touch[0];
		}
	}

	// Kept in a file, as the engine keeps them on the device, so they survive a restart.
	public static class PlayerPrefs {

		static Dictionary<string, int> values;
		static string file;

		internal static void Load (string path) {
			file = path;
			string[] lines = File.Exists (path) ? File.ReadAllLines (path) : new string[0];
			values = lines.Select (line => line.Split ('=')).ToDictionary (pair => pair [0], pair => int.Parse (pair [1]));
		}

		public static bool HasKey (string key) {
			return values.ContainsKey (key);
		}

		public static int GetInt (string key) {
			int value;
			values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			values [key] = value;
		}

		public static void Save () {
			File.WriteAllLines (file, values.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Application {

		public static string bundleIdentifier;

		public static void OpenURL (string url) {
			Console.WriteLine ("opened: " + url);
		}

		// Every scene of the build list is at hand at once.
		public static float GetStreamProgressForLevel (int levelIndex) {
			return Host.scenes.ContainsKey (levelIndex) ? 1 : 0;
		}

		public static void Quit () {
			Console.WriteLine ("quit");
			Host.quit = true;
		}
	}

	// The engine keeps its log apart from what the player sees.
	public static class Debug {

		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {

		public static void LoadScene (int sceneBuildIndex) {
			Host.pendingScene = sceneBuildIndex;
		}
	}
}
