/*
 * Does Unity's part for one script on the engine stand-in: builds its blank scene, runs frames of
 * 1/30 s, clicks its buttons and presses Escape when asked, and prints what changes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host {
	/// <summary>
	/// One frame is 1/30 s, and a time T in seconds maps to frame index Math.Round(T /
	/// FrameSeconds): an event at 2.5 goes at index 75, and the default stop of 110 s runs 3300
	/// frames.
	/// </summary>
	public const float FrameSeconds = 1 / 30f;
	const string Usage = "usage: dotnet run --project example -- <Script> [Field=self|off|X,Y] [T:Method] [T:Escape] [T:collide:Name] [T]";

	// The script's scene: a main camera whose object carries the script, and a blank placeholder
	// for each of its public fields. Settings are Field=self, Field=off and Field=X,Y.
	public static MonoBehaviour Build (string scriptName, params string[] settings) {
		// The name must be the script's full type name in the assembly that holds StaticVariables.
		// A missing type, or one that is not a MonoBehaviour, is rejected as a usage error.
		Type type = typeof (StaticVariables).Assembly.GetType (scriptName);
		if (type == null || !type.IsSubclassOf (typeof (MonoBehaviour)))
			throw new ArgumentException (scriptName);
		Engine.NewScene ();
		GameObject camera = Placeholder ("Main Camera");
		camera.AddComponent<Camera> ();
		camera.transform.position = new Vector3 (0, 0, -10);
		// AddComponent runs the script's Awake at once, before the loop below fills its fields, so
		// Awake sees them unset.
		MonoBehaviour script = (MonoBehaviour)camera.AddComponent (type);
		// Only public instance fields declared on the script's own type are filled, each with its
		// own placeholder named after the field or, for a Sprite, a bare Sprite. Fields of other
		// types keep whatever the script gave them.
		foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
			if (field.FieldType == typeof (Sprite))
				field.SetValue (script, new Sprite ());
			if (field.FieldType == typeof (GameObject))
				field.SetValue (script, settings.Contains (field.Name + "=self") ? camera : Placeholder (field.Name));
			if (field.FieldType == typeof (Rigidbody2D))
				field.SetValue (script, Placeholder (field.Name).GetComponent<Rigidbody2D> ());
			if (field.FieldType == typeof (AudioSource) || field.FieldType == typeof (ParticleSystem))
				field.SetValue (script, Placeholder (field.Name).AddComponent (field.FieldType));
			if (field.FieldType == typeof (AudioSource))
				((AudioSource)field.GetValue (script)).isPlaying = true;
		}
		// Settings are applied only after every field is filled. Each of these throws
		// ArgumentException: a name that is no public field, a field holding neither a GameObject
		// nor a Component, a value without exactly one '=', or self on a field that is not a
		// GameObject.
		foreach (string setting in settings) {
			string[] parts = setting.Split ('=');
			FieldInfo field = type.GetField (parts[0]);
			object value = field == null ? null : field.GetValue (script);
			GameObject placeholder = value is Component ? ((Component)value).gameObject : value as GameObject;
			if (placeholder == null || parts.Length != 2 || parts[1] == "self" && !(value is GameObject))
				throw new ArgumentException (setting);
			if (parts[1] == "off") {
				placeholder.SetActive (false);
			} else if (parts[1] != "self") {
				// Field=2,-3 moves the placeholder to (2, -3) and keeps its z. A value with no
				// comma throws IndexOutOfRangeException and a non-number throws FormatException,
				// and Main reports both as usage errors.
				float[] xy = parts[1].Split (',').Select (float.Parse).ToArray ();
				placeholder.transform.position = new Vector3 (xy[0], xy[1], placeholder.transform.position.z);
			}
		}
		return script;
	}

	/// <summary>
	/// Every placeholder carries an Animator, SpriteRenderer, CircleCollider2D and Rigidbody2D, so
	/// a script's GetComponent for any of these finds one.
	/// </summary>
	static GameObject Placeholder (string name) {
		GameObject placeholder = new GameObject (name);
		placeholder.AddComponent<Animator> ();
		placeholder.AddComponent<SpriteRenderer> ();
		placeholder.AddComponent<CircleCollider2D> ();
		placeholder.AddComponent<Rigidbody2D> ();
		return placeholder;
	}

	// Sends the script OnCollisionEnter, as Unity does when an object of that name hits its own.
	public static void Collide (MonoBehaviour script, string name) {
		// The method is found by name alone, and a script without it is left untouched. The
		// colliding GameObject is new, so it also joins Engine.objects and the final printout.
		MethodInfo collide = script.GetType ().GetMethod ("OnCollisionEnter", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
		if (collide != null)
			collide.Invoke (script, new object[] { new Collision { gameObject = new GameObject (name) } });
	}

	// Unity's order: z first, then x, then y.
	public static Vector3 EulerAngles (Quaternion q) {
		// Angles come out in degrees, x in −90..90 and y and z in −180..180, and the clamp keeps a
		// rounded value just past ±1 from giving NaN. For a 90° turn about z, q = (0, 0, 0.707,
		// 0.707), this gives x = 0, y = atan2(0, 1) = 0 and z = atan2(1, 0) = 90.
		double x = Math.Asin (Math.Clamp (2 * (q.w * q.x - q.y * q.z), -1, 1));
		double y = Math.Atan2 (2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y));
		double z = Math.Atan2 (2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z));
		return new Vector3 ((float)(x * 180 / Math.PI), (float)(y * 180 / Math.PI), (float)(z * 180 / Math.PI));
	}

	static string Show (Vector3 v) {
		return string.Format ("({0:F2}, {1:F2}, {2:F2})", v.x, v.y, v.z);
	}

	public static int Main (string[] args) {
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		MonoBehaviour script = null;
		// Each line shows real seconds, then the script's CurrentTime if it has that public field,
		// then the message. script is still null while Build runs, so lines logged from Awake
		// leave CurrentTime blank.
		Engine.log = message => {
			FieldInfo current = script == null ? null : script.GetType ().GetField ("CurrentTime");
			Console.WriteLine ("{0,7:F2}s {1,7} {2}", Time.realtimeSinceStartup, current == null ? "" : string.Format ("{0:F2}", current.GetValue (script)), message);
		};
		float stop = 110;
		List<KeyValuePair<int, Action>> events = new List<KeyValuePair<int, Action>> ();
		try {
			script = Build (args[0], args.Skip (1).Where (a => a.Contains ('=')).ToArray ());
			foreach (string arg in args.Skip (1).Where (a => !a.Contains ('='))) {
				string[] parts = arg.Split (':', 3);
				float at = float.Parse (parts[0]);
				int atFrame = (int)Math.Round (at / FrameSeconds);
				// Only a public method with no parameters is found, and an empty name gives null.
				// Escape and collide are taken by the branches before this one.
				MethodInfo click = script.GetType ().GetMethod (parts.Length > 1 ? parts[1] : "", Type.EmptyTypes);
				if (parts.Length == 1)
					stop = at;
				else if (parts.Length == 2 && parts[1] == "Escape")
					events.Add (new KeyValuePair<int, Action> (atFrame, () => Input.held.Add (KeyCode.Escape)));
				else if (parts.Length == 3 && parts[1] == "collide")
					events.Add (new KeyValuePair<int, Action> (atFrame, () => Collide (script, parts[2])));
				else if (parts.Length == 2 && click != null)
					events.Add (new KeyValuePair<int, Action> (atFrame, () => click.Invoke (script, null)));
				else
					throw new ArgumentException (arg);
			}
		} catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) {
			// A missing script name also lands here, as args[0] throws IndexOutOfRangeException;
			// exit code 2 marks bad arguments.
			Console.Error.WriteLine (Usage);
			return 2;
		}
		// The run ends at the stop frame, or after the frame in which a script asks for a level.
		for (int frame = 0; frame < Math.Round (stop / FrameSeconds) && Application.levelAsked == null; frame++) {
			// Events fire before their frame's Start and Update, in the order given, and several
			// may share a frame.
			foreach (KeyValuePair<int, Action> e in events.Where (e => e.Key == frame))
				e.Value ();
			Engine.Frame (FrameSeconds);
			// Escape is held for one frame only, so GetKeyDown sees it exactly once.
			Input.held.Clear ();
			if (frame % 30 == 29)
				Engine.log ("camera at " + Show (Camera.main.transform.position) + " size " + Camera.main.orthographicSize.ToString ("F2"));
		}
		if (Application.levelAsked != null)
			Engine.log ("load " + Application.levelAsked + ", isBackPressed " + StaticVariables.isBackPressed);
		// Every object is listed, placeholders and collide objects included; one without a
		// SpriteRenderer shows alpha 1.
		foreach (GameObject o in Engine.objects) {
			SpriteRenderer sprite = o.GetComponent<SpriteRenderer> ();
			Console.WriteLine ("{0}: position {1} rotation {2} scale {3} alpha {4:F2}", o.name, Show (o.transform.position),
				Show (EulerAngles (o.transform.rotation)), Show (o.transform.localScale), sprite == null ? 1 : sprite.color.a);
		}
		return 0;
	}
}
