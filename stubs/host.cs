// Stand-in for the Unity engine: the frame loop, scenes, time, input, saved settings and the log,
// and the few members (Host) through which a host program registers its scenes, steps frames and
// hands in the player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo> ();
		// The loaded scene's objects
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<GameObject> destroyed = new List<GameObject> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static bool building, tapTaken;
		internal static double time;
		internal static int frame;
		internal static int? pending;

		// The player's input for the next frame: a held finger and its drag, the tilt, the back key and a tap
		public static bool finger, back;
		public static float drag, tilt;
		public static Vector2? tap;

		// What the last frame drew
		public static List<Drawn> drawn = new List<Drawn> ();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string method;
			public double wake;
			public int frame;
		}

		public static void Register (string name, Action build) => scenes.Add ((name, build));

		internal static int Index (string name) => scenes.FindIndex (s => s.name == name);

		// A host keeps its prefabs out of the running scene
		public static void Prefab (GameObject g)
		{
			g.inScene = false;
			objects.Remove (g);
			g.children.ForEach (Prefab);
		}

		public static void Reset ()
		{
			Unload ();
			scenes.Clear ();
			PlayerPrefs.saved.Clear ();
			// A fixed seed deals the same numbers on every run, unlike Unity, whose seed differs
			// from run to run.
			Random.numbers = new System.Random (1);
			Time.timeScale = 1;
			time = frame = 0;
			finger = back = false;
			drag = tilt = 0;
			tap = null;
			pending = null;
			Screen.width = 1280;
			Screen.height = 720;
			drawn.Clear ();
		}

		public static void Step ()
		{
			// Each frame lasts exactly 1/60 s scaled by timeScale, unlike Unity's measured frame
			// time. At timeScale 0 both time and WaitForSeconds stand still.
			Time.deltaTime = 1f / 60 * Time.timeScale;
			time += Time.deltaTime;
			frame++;
			for (List<MonoBehaviour> fresh = Behaviours (false); fresh.Count > 0; fresh = Behaviours (false))
				foreach (MonoBehaviour b in fresh) {
					b.started = true;
					Send (b, "Start");
				}
			// Runs once per frame with the frame's deltaTime, unlike Unity, which runs FixedUpdate
			// zero or more times on its own fixed step.
			Each ("FixedUpdate");
			foreach (GameObject g in objects.ToArray ())
				if (g.activeInHierarchy)
					Drive (g);
			Each ("Update");
			foreach (Routine r in routines.ToArray ()) {
				if (!r.owner.gameObject.inScene || !r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (r.frame < frame && time >= r.wake - 1e-6) {
					if (r.method == null)
						Resume (r);
					else {
						routines.Remove (r);
						Send (r.owner, r.method);
					}
				}
			}
			Each ("LateUpdate");
			drawn.Clear ();
			GUI.groups.Clear ();
			tapTaken = false;
			Each ("OnGUI");
			foreach (GameObject g in destroyed.ToArray ())
				Remove (g);
			destroyed.Clear ();
			back = false;
			tap = null;
			if (pending is int level)
				Load (level);
		}

		// The physics step for a car: its wheels' torque sets its speed, their steer angle its turn
		static void Drive (GameObject g)
		{
			Rigidbody body = g.GetComponent<Rigidbody> ();
			List<WheelCollider> wheels = g.components.OfType<WheelCollider> ().ToList ();
			if (body == null || wheels.Count == 0)
				return;
			float torque = 0, steer = 0;
			foreach (WheelCollider w in wheels) {
				torque += w.motorTorque - w.brakeTorque;
				if (Math.Abs (w.steerAngle) > Math.Abs (steer))
					steer = w.steerAngle;
			}
			// There is no mass, friction or slip, unlike Unity's wheels. With four wheels at
			// motorTorque 100, speed grows by 400·0.04/60 ≈ 0.27 a frame, and it never drops below
			// 0.
			body.speed = Math.Max (0, body.speed + torque * 0.04f * Time.deltaTime);
			foreach (WheelCollider w in wheels)
				w.rpm = body.speed * 60 / (2 * (float)Math.PI * w.radius);
			g.transform.position += g.transform.forward * (body.speed * Time.deltaTime);
			g.transform.Rotate (0, body.speed / 2.5f * (float)Math.Tan (steer * Mathf.Deg2Rad) * Mathf.Rad2Deg * Time.deltaTime, 0);
		}

		// The trigger message that the physics would send to obj's scripts, with other's collider
		public static void Trigger (string message, GameObject obj, GameObject other)
		{
			foreach (Component c in obj.components.ToArray ())
				Send (c, message, other.GetComponent<Collider> ());
		}

		static List<MonoBehaviour> Behaviours (bool started) => objects.Where (g => g.activeInHierarchy)
			.SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (b => b.enabled && b.awake && b.started == started).ToList ();

		static void Each (string message)
		{
			foreach (MonoBehaviour b in Behaviours (true))
				if (b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy)
					Send (b, message);
		}

		// Messages are found by name, private or public; an error is logged and the frame goes on
		internal static void Send (Component c, string message, params object[] args)
		{
			if (!messages.TryGetValue ((c.GetType (), message), out MethodInfo m))
				messages[(c.GetType (), message)] = m = c.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				Guard (() => m.Invoke (c, args));
		}

		static void Guard (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				Console.Error.WriteLine (e is TargetInvocationException t ? t.InnerException : e);
			}
		}

		internal static void Resume (Routine r)
		{
			bool more = false;
			Guard (() => more = r.body.MoveNext ());
			routines.Remove (r);
			if (!more)
				return;
			// WaitForSeconds counts scaled time, as in Unity. Any other yielded value, null
			// included, resumes on the next frame.
			r.wake = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			r.frame = frame;
			routines.Add (r);
		}

		internal static void Wake (Component c)
		{
			if (c.awake)
				return;
			c.awake = true;
			Send (c, "Awake");
			if (c is Behaviour b && b.enabled)
				Send (c, "OnEnable");
		}

		internal static void Activate (GameObject g, bool on)
		{
			foreach (Component c in g.components.ToArray ()) {
				if (on && !c.awake)
					Wake (c);
				else if (c is Behaviour b && b.enabled)
					Send (c, on ? "OnEnable" : "OnDisable");
			}
			foreach (GameObject child in g.children)
				if (child.activeSelf)
					Activate (child, on);
		}

		static void Remove (GameObject g)
		{
			if (g.activeInHierarchy)
				foreach (Behaviour b in g.components.OfType<Behaviour> ())
					if (b.awake && b.enabled)
						Send (b, "OnDisable");
			g.inScene = false;
			objects.Remove (g);
			g.children.ForEach (Remove);
		}

		static void Unload ()
		{
			foreach (GameObject g in objects.ToArray ())
				if (g.parent == null)
					Remove (g);
			objects.Clear ();
			routines.Clear ();
			destroyed.Clear ();
		}

		static void Load (int level)
		{
			pending = null;
			Unload ();
			Application.loadedLevel = level;
			Application.loadedLevelName = scenes[level].name;
			building = true;
			scenes[level].build ();
			building = false;
			foreach (GameObject g in objects.ToArray ())
				if (g.activeInHierarchy)
					g.components.ForEach (Wake);
		}

		// Instantiate: an active copy of the object, its children and components; fields that point
		// at the original's own objects or components point at the copy's
		internal static GameObject Copy (GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<object, object> copies = new Dictionary<object, object> ();
			GameObject copy = Clone (original, null, copies);
			foreach (Component c in copies.Values.OfType<Component> ())
				for (Type t = c.GetType (); t != typeof (Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue (c) is Object o && copies.TryGetValue (o, out object to))
							f.SetValue (c, to);
			foreach (GameObject g in copies.Values.OfType<GameObject> ())
				g.transform.position += position - original.transform.position;
			copy.name = original.name + "(Clone)";
			copy.transform.rotation = rotation;
			copy.SetActive (true);
			foreach (GameObject g in copies.Values.OfType<GameObject> ())
				if (g.activeInHierarchy)
					g.components.ForEach (Wake);
			return copy;
		}

		static GameObject Clone (GameObject from, GameObject parent, Dictionary<object, object> copies)
		{
			GameObject g = new GameObject { name = from.name, tag = from.tag, parent = parent };
			g.components.Clear ();
			g.SetActive (from.activeSelf);
			copies[from] = g;
			foreach (Component c in from.components)
				copies[c] = c.Clone (g);
			foreach (GameObject child in from.children)
				g.children.Add (Clone (child, g, copies));
			return g;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Always Android, whatever machine runs it.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;

		// Takes effect at the end of the frame
		public static void LoadLevel (int index) => Host.pending = index;
		public static void LoadLevel (string name)
		{
			int index = Host.Index (name);
			if (index < 0)
				Debug.Log ("Level '" + name + "' is not in the build");
			else
				Host.pending = index;
		}
	}

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static Vector3 acceleration => new Vector3 (Host.tilt, 0, 0);
		public static Touch[] touches => Host.finger ? new[] { new Touch { deltaPosition = new Vector2 (Host.drag, 0) } } : new Touch[0];
		public static int touchCount => touches.Length;
		public static bool GetKey (KeyCode key) => key == KeyCode.Escape && Host.back;
		/// <summary>
		/// Same as GetKey. Step clears back at the end of each frame, so a press is seen for one
		/// frame, as with Unity's GetKeyDown.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) => GetKey (key);
		// There is no mouse on the phone
		public static float GetAxis (string axisName) => 0;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only and emptied by Reset, unlike Unity, which keeps saved values across
		/// runs.
		/// </summary>
		internal static Dictionary<string, object> saved = new Dictionary<string, object> ();
		public static int GetInt (string key, int defaultValue = 0) => saved.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat (string key, float defaultValue = 0) => saved.TryGetValue (key, out object v) && v is float f ? f : defaultValue;
		public static void SetInt (string key, int value) => saved[key] = value;
		public static void SetFloat (string key, float value) => saved[key] = value;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}
}
