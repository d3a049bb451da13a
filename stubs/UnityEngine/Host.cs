// Stand-in for Unity's player loop, scene loading, input, time, preferences and application calls.
// EngineHost is the host's side: the scene table, one frame, the device's input, and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		public const float FrameTime = 1 / 60f;
		// The scene builders, by the names that Application.LoadLevel takes.
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();
		public static Action<string> Output;
		public static string Scene { get; private set; }
		public static bool QuitRequested { get; private set; }

		static List<GameObject> objects = new List<GameObject> ();
		static List<string> lines = new List<string> ();
		static string pendingScene;
		static bool building;
		internal static int frame;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static bool mouseDown, mouseUp;
		internal static Vector3 mousePosition;
		internal static List<Touch> touches = new List<Touch> ();

		internal static IEnumerable<GameObject> Objects ()
		{
			return objects.ToArray ();
		}

		internal static List<string> Lines { get { return lines; } }

		internal static void Add (GameObject go)
		{
			objects.Add (go);
		}

		public static void Log (string line)
		{
			lines.Add (line);
			if (Output != null)
				Output (line);
		}

		// A script's exception is logged and the frame goes on, as in Unity.
		public static void LogException (Exception e, string where)
		{
			Log ("Exception: " + e.GetType ().Name + ": " + e.Message + " in " + where);
		}

		// Takes a scene-built object out of the scene, as a prefab to copy with Instantiate.
		public static GameObject Prefab (GameObject go)
		{
			go.isPrefab = true;
			objects.Remove (go);
			foreach (Transform child in go.transform.children)
				Prefab (child.gameObject).isPrefab = false;
			return go;
		}

		public static List<Camera> Cameras ()
		{
			List<Camera> cameras = new List<Camera> ();
			foreach (GameObject go in objects.ToArray ())
				if (go.activeInHierarchy && go.GetComponent<Camera> () != null && go.GetComponent<Camera> ().enabled)
					cameras.Add (go.GetComponent<Camera> ());
			return cameras;
		}

		public static Component[] Components (GameObject go)
		{
			return go.components.ToArray ();
		}

		// Where a world point shows on the screen through this camera; z is its depth.
		public static Vector3 ScreenPoint (Camera camera, Vector3 world)
		{
			Vector3 local = Quaternion.Inverse (camera.transform.rotation) * (world - camera.transform.position);
			return new Vector3 (local.x * Camera.PixelsPerUnit + Screen.width / 2f, local.y * Camera.PixelsPerUnit + Screen.height / 2f, local.z);
		}

		public static void SetInput (KeyCode[] keys, bool down, bool up, Vector3 pointer, Touch[] touching)
		{
			keysDown = new HashSet<KeyCode> (keys);
			mouseDown = down;
			mouseUp = up;
			mousePosition = pointer;
			touches = new List<Touch> (touching);
		}

		// Calls Awake and OnEnable, or OnDisable, on the behaviours whose object or own enabled
		// flag changed; a scene being built waits until it is whole.
		internal static void Refresh (GameObject root)
		{
			if (building || root.isPrefab)
				return;
			foreach (Component c in root.components.ToArray ()) {
				Behaviour b = c as Behaviour;
				if (b == null)
					continue;
				bool active = root.activeInHierarchy;
				if (active && !b.awake) {
					b.awake = true;
					b.Send ("Awake");
				}
				if (active && b.enabled && !b.live) {
					b.live = true;
					b.Send ("OnEnable");
				} else if ((!active || !b.enabled) && b.live) {
					b.live = false;
					b.Send ("OnDisable");
				}
				if (!active && b is MonoBehaviour)
					((MonoBehaviour)b).StopTimed ();
			}
			foreach (Transform child in root.transform.children.ToArray ())
				Refresh (child.gameObject);
		}

		// Loads a scene at once: the old one is disabled and dropped, the new one built and enabled.
		public static void LoadScene (string name)
		{
			Drop ();
			Time.sinceLoad = 0;
			Scene = name;
			Log ("Loaded scene " + name);
			building = true;
			try {
				Scenes [name] ();
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null)
					Refresh (go);
		}

		// Every object of the scene is disabled and dropped.
		static void Drop ()
		{
			GameObject[] old = objects.ToArray ();
			objects.Clear ();
			foreach (GameObject go in old)
				go.dropped = true;
			foreach (GameObject go in old)
				if (go.transform.parent == null)
					Refresh (go);
		}

		internal static void RequestScene (string name)
		{
			if (Scenes.ContainsKey (name))
				pendingScene = name;
			else
				Log ("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
		}

		// One frame: Start for behaviours new to it, FixedUpdate, Update, coroutines and invokes,
		// OnGUI, then a requested scene load.
		public static void Frame ()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.sinceLoad += Time.deltaTime;
			List<Behaviour> all = new List<Behaviour> ();
			foreach (GameObject go in objects.ToArray ())
				foreach (Component c in go.components.ToArray ())
					if (c is Behaviour)
						all.Add ((Behaviour)c);
			foreach (Behaviour b in all)
				if (b.live && !b.started) {
					b.started = true;
					b.Send ("Start");
				}
			// Physics steps follow scaled time, so FixedUpdate stops while time does.
			foreach (string message in new[] { "FixedUpdate", "Update" })
				foreach (Behaviour b in all)
					if (b.live && b.started && (message == "Update" || Time.timeScale > 0))
						b.Send (message);
			foreach (Behaviour b in all)
				if (b is MonoBehaviour)
					((MonoBehaviour)b).RunTimed ();
			foreach (Behaviour b in all)
				if (b.live && b.started)
					b.Send ("OnGUI");
			if (pendingScene != null) {
				string name = pendingScene;
				pendingScene = null;
				LoadScene (name);
			}
		}

		internal static void Quit ()
		{
			QuitRequested = true;
			Log ("Application.Quit");
		}

		// A fresh start: no scene, no saved preferences, time at 0.
		public static void Reset ()
		{
			Drop ();
			PlayerPrefs.values.Clear ();
			lines.Clear ();
			pendingScene = null;
			Scene = null;
			QuitRequested = false;
			Time.sinceLoad = 0;
			Time.timeScale = 1;
			SetInput (new KeyCode[0], false, false, Vector3.zero, new Touch[0]);
			Random.source = new System.Random (1);
		}
	}

	public static class Time
	{
		internal static double sinceLoad;
		public static float timeScale = 1;
		internal static float deltaTime;

		public static float timeSinceLevelLoad { get { return (float)sinceLoad; } }
	}

	public enum KeyCode
	{
		None,
		Escape,
		Space,
		S
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static Vector3 mousePosition { get { return EngineHost.mousePosition; } }
		public static int touchCount { get { return EngineHost.touches.Count; } }

		public static Touch GetTouch (int index)
		{
			return EngineHost.touches [index];
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return EngineHost.keysDown.Contains (key);
		}

		// A key is held for the one frame the device presses it.
		public static bool GetKey (KeyCode key)
		{
			return EngineHost.keysDown.Contains (key);
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && EngineHost.mouseDown;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && EngineHost.mouseUp;
		}

		// Unity's default "Jump" button is the space bar.
		public static bool GetButton (string buttonName)
		{
			return buttonName == "Jump" && GetKey (KeyCode.Space);
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 960;
		public static int height { get; internal set; } = 640;
		public static bool lockCursor { get; set; }
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; }
		public static string dataPath { get { return Environment.CurrentDirectory + "/Assets"; } }
		public static NetworkReachability internetReachability { get; internal set; }

		public static void LoadLevel (string name)
		{
			EngineHost.RequestScene (name);
		}

		public static void OpenURL (string url)
		{
			EngineHost.Log ("Application.OpenURL " + url);
		}

		public static void Quit ()
		{
			EngineHost.Quit ();
		}

		public static void CaptureScreenshot (string filename)
		{
			EngineHost.Log ("Application.CaptureScreenshot " + filename);
		}
	}

	// Kept in memory for the run; a missing key reads 0.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key)
		{
			object v;
			return values.TryGetValue (key, out v) && v is int ? (int)v : 0;
		}

		public static float GetFloat (string key)
		{
			object v;
			return values.TryGetValue (key, out v) && v is float ? (float)v : 0;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		public static void SetFloat (string key, float value)
		{
			values [key] = value;
		}

		public static void Save ()
		{
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			EngineHost.Log (message.ToString ());
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Handheld
	{
		public static void Vibrate ()
		{
			EngineHost.Log ("Handheld.Vibrate");
		}
	}
}
