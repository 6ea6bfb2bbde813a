// Stand-in for the Unity engine: objects and the components the scripts use. No renderer, no real physics.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		/// <summary>
		/// True for any non-null reference, unlike Unity, where a destroyed object also tests
		/// false.
		/// </summary>
		public static implicit operator bool (Object o) => !ReferenceEquals (o, null);
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => Host.Copy ((GameObject)original, position, rotation);
		/// <summary>
		/// Only a GameObject can be destroyed here, and a component fails the cast, unlike Unity,
		/// which destroys components too.
		/// </summary>
		public static void Destroy (Object obj) => Host.destroyed.Add ((GameObject)obj);
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal GameObject parent;
		internal bool inScene = true;
		internal List<GameObject> children = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();

		public GameObject ()
		{
			Add (new Transform ());
			Host.objects.Add (this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

		public T GetComponent<T> () where T : Component => (T)components.Find (c => c is T);

		public T AddComponent<T> () where T : Component, new ()
		{
			T c = Add (new T ());
			if (!Host.building && inScene && activeInHierarchy)
				Host.Wake (c);
			return c;
		}

		internal T Add<T> (T c) where T : Component
		{
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (!Host.building && inScene)
				Host.Activate (this, value);
		}

		public static GameObject Find (string name) => Host.objects.Find (g => g.activeInHierarchy && g.name == name);
		public static GameObject FindGameObjectWithTag (string tag) => Host.objects.Find (g => g.activeInHierarchy && g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awake, started;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody> ();
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();

		internal Component Clone (GameObject to)
		{
			Component c = (Component)MemberwiseClone ();
			c.awake = c.started = false;
			return to.Add (c);
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled {
			get => on;
			set {
				if (on == value)
					return;
				on = value;
				if (awake && gameObject.inScene && gameObject.activeInHierarchy)
					Host.Send (this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine) => Host.Resume (new Host.Routine { owner = this, body = routine });
		public void Invoke (string methodName, float time) => Host.routines.Add (new Host.Routine { owner = this, method = methodName, wake = Host.time + time, frame = Host.frame });
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored, so AddComponent adds nothing more, unlike Unity, which also adds
		/// the required component.
		/// </summary>
		public RequireComponent (Type type) { }
	}

	// Rotation is kept as Euler angles in degrees, 0 to 360; children do not follow their parent
	public class Transform : Component
	{
		public Vector3 position;
		Vector3 euler;

		public Vector3 eulerAngles {
			get => euler;
			set => euler = new Vector3 ((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360);
		}
		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
		public Quaternion rotation { get => Quaternion.Euler (euler.x, euler.y, euler.z); set => eulerAngles = value.eulerAngles; }
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;

		public Transform parent {
			get => gameObject.parent?.transform;
			// Setting null throws here, where Unity detaches the object; the old parent also keeps
			// the child in its list.
			set { gameObject.parent = value.gameObject; value.gameObject.children.Add (gameObject); }
		}

		public void Rotate (float x, float y, float z) => eulerAngles = euler + new Vector3 (x, y, z);
		public void Rotate (Vector3 eulers) => Rotate (eulers.x, eulers.y, eulers.z);
		public void Rotate (Vector3 axis, float angle) => Rotate (axis * angle);
		public void Translate (Vector3 translation) => position = position + rotation * translation;

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			eulerAngles = new Vector3 (-(float)Math.Atan2 (d.y, Math.Sqrt (d.x * d.x + d.z * d.z)), (float)Math.Atan2 (d.x, d.z), 0) * Mathf.Rad2Deg;
		}
	}

	// A car's body: the host's physics step sets its speed along its forward
	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		internal float speed;
		public Vector3 velocity => transform.forward * speed;
	}

	public class Collider : Component { }

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle, radius = 0.5f, suspensionDistance = 0.3f;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		public float rpm { get; internal set; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		// There is no ground or other geometry to hit
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			return false;
		}
	}

	public class Light : Behaviour { }

	public class AudioClip : Object { }

	// Plays no sound: Play and Pause only set isPlaying
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public float pitch = 1, volume = 1, minDistance = 1, maxDistance = 500;
		public bool isPlaying { get; private set; }
		public void Play () => isPlaying = true;
		public void Pause () => isPlaying = false;
	}

	public class Texture2D : Object
	{
		Color[] pixels;
		int width;

		public Texture2D (int width, int height)
		{
			this.width = width;
			pixels = new Color[width * height];
		}

		public void SetPixel (int x, int y, Color color) => pixels[y * width + x] = color;
		public void Apply () { }
	}
}
