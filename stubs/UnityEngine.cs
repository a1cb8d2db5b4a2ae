/*
 * A plain stand-in for the Unity engine, the host of these scripts, which is not rebuilt here. It
 * holds only the types and members that src/ calls, the state that they set, and the frame loop
 * (Engine): no physics, drawing or sound, so a value that is set is kept and nothing more.
 * Engine.log gets each Debug.Log message and each change of what a player would see or hear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI { }
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.SocialPlatforms { }

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();
		public static Action<string> log = Console.WriteLine;

		// A blank scene on a host that has just started: no objects, clocks at 0, no key held.
		public static void NewScene () {
			objects.Clear ();
			Time.deltaTime = Time.time = Time.realtimeSinceStartup = 0;
			Time.scale = 1;
			Input.held.Clear ();
			Input.heldBefore.Clear ();
			Application.levelAsked = null;
		}

		// One frame of the given real seconds: Start once, then Update, for each enabled behaviour
		// on an active object, and then the coroutines that are due.
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;
			List<MonoBehaviour> running = objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (b => b.enabled).ToList ();
			foreach (MonoBehaviour behaviour in running.Where (b => !b.started)) {
				behaviour.started = true;
				behaviour.Call ("Start");
			}
			foreach (MonoBehaviour behaviour in running)
				behaviour.Call ("Update");
			// Only enabled behaviours on active objects run their coroutines here, so a disabled
			// behaviour's coroutines wait, and a hidden object's coroutines resume when it is
			// shown. Unity keeps a disabled behaviour's coroutines running and stops those of a
			// deactivated object.
			foreach (MonoBehaviour behaviour in running)
				behaviour.RunCoroutines ();
			Input.heldBefore = new List<KeyCode> (Input.held);
		}
	}

	public class GameObject {
		public string name;
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		public bool activeSelf { get { return active; } }
		public void SetActive (bool value) {
			if (value != active)
				Engine.log (name + (value ? " shown" : " hidden"));
			active = value;
		}
		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}
		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}
		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			// Awake runs here even when the object is inactive, whereas Unity defers it until the
			// object is first activated.
			if (component is MonoBehaviour)
				((MonoBehaviour)component).Call ("Awake");
			return component;
		}
		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name);
		}
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled {
			get { return on; }
			set {
				if (value != on)
					Engine.log (GetType ().Name + (value ? " enabled" : " disabled"));
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		List<IEnumerator> coroutines = new List<IEnumerator> ();

		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ())
				coroutines.Add (routine);
		}
		internal void RunCoroutines () {
			foreach (IEnumerator routine in coroutines.ToArray ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				if ((wait == null || Time.time >= wait.until) && !routine.MoveNext ())
					coroutines.Remove (routine);
			}
		}
		// Unity finds its messages by name, private ones too.
		internal void Call (string message) {
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class WaitForSeconds {
		internal float until;
		public WaitForSeconds (float seconds) {
			until = Time.time + seconds;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);
		public Vector3 localScale = new Vector3 (1, 1, 1);

		// Both move and turn in the object's own axes.
		public void Translate (Vector3 translation) {
			position += rotation * translation;
		}
		public void Rotate (float x, float y, float z) {
			rotation = rotation * Quaternion.Euler (x, y, z);
		}
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
		public static Vector2 right { get { return new Vector2 (1, 0); } }
		public static Vector2 left { get { return new Vector2 (-1, 0); } }
		public static Vector2 up { get { return new Vector2 (0, 1); } }
		public static Vector2 down { get { return new Vector2 (0, -1); } }
		public static Vector2 operator * (Vector2 v, float f) { return new Vector2 (v.x * f, v.y * f); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 v, float f) { return new Vector3 (v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator / (Vector3 v, float f) { return new Vector3 (v.x / f, v.y / f, v.z / f); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		// Turns about z first, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis (y, new Vector3 (0, 1, 0)) * AngleAxis (x, new Vector3 (1, 0, 0)) * AngleAxis (z, Vector3.forward);
		}
		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			float half = angle * Mathf.PI / 360f;
			float s = Mathf.Sin (half) / (float)Math.Sqrt (axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, Mathf.Cos (half));
		}
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion (a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float length = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / length, q.y / length, q.z / length, q.w / length);
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion turned = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (turned.x, turned.y, turned.z);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
		public static Color operator + (Color c, Color d) { return new Color (c.r + d.r, c.g + d.g, c.b + d.b, c.a + d.a); }
		public static Color operator - (Color c, Color d) { return new Color (c.r - d.r, c.g - d.g, c.b - d.b, c.a - d.a); }
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Cos (float f) { return (float)Math.Cos (f); }
		public static float SmoothStep (float from, float to, float t) {
			t = Math.Clamp (t, 0f, 1f);
			t = t * t * (3 - 2 * t);
			return from + (to - from) * t;
		}
	}

	public static class Time {
		public static float deltaTime, time, realtimeSinceStartup;
		internal static float scale = 1;
		public static float timeScale {
			get { return scale; }
			set {
				if (value != scale)
					Engine.log ("time scale " + value);
				scale = value;
			}
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		// The host holds a key by adding it here; GetKeyDown is true in the first frame it is held.
		public static List<KeyCode> held = new List<KeyCode> ();
		internal static List<KeyCode> heldBefore = new List<KeyCode> ();
		public static bool GetKeyDown (KeyCode key) {
			return held.Contains (key) && !heldBefore.Contains (key);
		}
	}

	public static class Application {
		public static int loadedLevel;
		// The scene's name or index that a script last asked to load.
		public static object levelAsked;
		public static void LoadLevel (int index) {
			// Both overloads only record the request: no scene loads and loadedLevel keeps its
			// value, whereas Unity switches scenes.
			levelAsked = index;
		}
		public static void LoadLevel (string name) {
			levelAsked = name;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.log (Convert.ToString (message));
		}
	}

	public enum ScreenOrientation { Landscape, LandscapeLeft }

	public static class Screen {
		static ScreenOrientation turned;
		public static ScreenOrientation orientation {
			get { return turned; }
			set {
				Engine.log ("screen orientation " + value);
				turned = value;
			}
		}
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		int mask = -1;
		public int cullingMask {
			get { return mask; }
			set {
				if (value != mask)
					Engine.log ("culling mask " + value);
				mask = value;
			}
		}
		public static Camera main {
			// This takes the first active object with a Camera, in creation order, with no tag
			// check and the camera's enabled flag ignored. Unity returns the first enabled camera
			// tagged MainCamera.
			get { return Engine.objects.Where (o => o.activeSelf).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}
	}

	public class Animator : Behaviour {
		public string state;
		float pace = 1;
		public float speed {
			get { return pace; }
			set {
				if (value != pace)
					Engine.log (gameObject.name + " animator speed " + value);
				pace = value;
			}
		}
		public void Play (string stateName) {
			if (stateName != state)
				Engine.log (gameObject.name + " plays " + stateName);
			state = stateName;
		}
	}

	public class Renderer : Component {
		public string sortingLayerName;
	}

	public class SpriteRenderer : Renderer {
		public Color color = new Color (1, 1, 1, 1);
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play () {
			if (!isPlaying)
				Engine.log (gameObject.name + " playing");
			isPlaying = true;
		}
		public void Pause () {
			if (isPlaying)
				Engine.log (gameObject.name + " paused");
			isPlaying = false;
		}
	}

	public class Rigidbody2D : Component {
		/// <summary>
		/// Starts at 0 here, whereas Unity's default is 1.
		/// </summary>
		public float gravityScale;
	}

	public class CircleCollider2D : Component {
		public bool isTrigger;
	}

	public class ParticleSystem : Component { }

	public class Sprite { }

	public class Collision {
		public GameObject gameObject;
	}
}
