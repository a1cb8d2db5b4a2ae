using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Builds a script's scene through the example's scene builder and runs it on the stand-in's frame
// loop, as the host does.
static class Play {
	public static T Begin<T> (params string[] settings) where T : MonoBehaviour {
		return (T)Begin (typeof (T).Name, settings);
	}
	public static MonoBehaviour Begin (string script, params string[] settings) {
		Engine.log = message => { };
		Application.loadedLevel = 3;
		StaticVariables.isBackPressed = false;
		return Host.Build (script, settings);
	}
	public static void Frames (float seconds) {
		for (int frame = 0; frame < Math.Round (seconds / Host.FrameSeconds); frame++)
			Engine.Frame (Host.FrameSeconds);
	}
	public static float CurrentTime (MonoBehaviour script) {
		return (float)script.GetType ().GetField ("CurrentTime").GetValue (script);
	}
	// Runs frames until the script's CurrentTime has passed the given time.
	public static void To (MonoBehaviour script, float time) {
		for (int frame = 0; frame < 4000 && CurrentTime (script) <= time; frame++)
			Engine.Frame (Host.FrameSeconds);
	}
	public static void Click (MonoBehaviour script, string button) {
		script.GetType ().GetMethod (button).Invoke (script, null);
	}
	// Holds Escape for 0.1 s, a few frames, as a player's press does.
	public static void PressEscape () {
		Input.held.Add (KeyCode.Escape);
		Frames (0.1f);
		Input.held.Clear ();
	}
	public static GameObject Get (string name) {
		return Engine.objects.First (o => o.name == name);
	}
	public static string State (string name) {
		return Get (name).GetComponent<Animator> ().state;
	}
	public static float Angle (string name) {
		return Host.EulerAngles (Get (name).transform.rotation).z;
	}
	public static bool AudioPlaying () {
		return Get ("PoemAudio").GetComponent<AudioSource> ().isPlaying;
	}
	public static void PanelsShow (bool play, bool pause, bool gameOver) {
		Assert.Equal (play, Get ("PlayPanel").activeSelf);
		Assert.Equal (pause, Get ("PausePanel").activeSelf);
		Assert.Equal (gameOver, Get ("GameOvrPanel").activeSelf);
	}
}
