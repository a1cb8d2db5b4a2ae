/*
 * Drives the whole rhyme animation from one clock. Every frame, Update adds scaled frame time to
 * TotalTime, shifts it by 1.5 s into CurrentTime, and runs each block whose open time window holds
 * that value. Windows of about 0.2 s snap a pose or swap sprites, while longer windows move
 * objects and the main camera at fixed rates, so distance is rate times window length. Because the
 * clock uses scaled time, setting Time.timeScale to 0 on pause or at the end freezes the timeline,
 * while the pendulum keeps swinging on real time. The button handlers switch between the play,
 * pause and end panels and load scenes, and loading a scene starts the clock again from zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class HickoryController : MonoBehaviour {
    
	/// <summary>
	/// Counts pause presses for the lifetime of this scene load, so every second press shows an
	/// interstitial; reloading the scene resets it to zero.
	/// </summary>
	int pause_ad_counter;
	/// <summary>
	/// Grows only by Time.deltaTime, which is zero while timeScale is 0, so it stops during pause
	/// and after the end.
	/// </summary>
	float TotalTime;

	/// <summary>
	/// Public, but Update overwrites it every frame, so a value set in the inspector has no lasting
	/// effect.
	/// </summary>
	public float CurrentTime;
	public GameObject Pandulm;
	public GameObject Mouse;
	public GameObject FallingMouse;
	public GameObject Cat;
	public GameObject Bulb;
	public GameObject IdeaMouse;
	public GameObject HeadphoneMouse;
	public GameObject Headphone;
	public GameObject CatHeadPhone;
	public GameObject Cage;
	public GameObject Mice;
	public GameObject MiceRunning;
	public GameObject HoursNeedle;
	public GameObject MinutsNeedle;
	public AudioSource PoemAudio;
	public GameObject ShockMouse;

	public GameObject PlayPanel;
	public GameObject PausePanel;
	public GameObject GameOvrPanel;

	/// <summary>
	/// Seconds spent inside the 6–9 window, used only to drive the camera zoom; it is never reset
	/// within a scene load.
	/// </summary>
	float t1=0;
	/// <summary>
	/// Offset added to the clock, so the first window at CurrentTime 2 starts 0.5 s after load, not
	/// 2 s.
	/// </summary>
	float timeDiffrence = 1.5f;
	/// <summary>
	/// Divisor for t1 in the zoom; with about 3 s in the window, t1/speed only reaches about 0.12.
	/// </summary>
	float speed = 25;


	void Start () {

		// A previous pause or ending may have left timeScale at 0, and without this reset the
		// clock would not advance.
		Time.timeScale = 1;
		PlayPanel.SetActive (true);
		PausePanel.SetActive (false);
		GameOvrPanel.SetActive (false);

		// Keeps the cage closed until the 69.5 window plays CageAnim.
		Cage.GetComponent<Animator> ().Play ("CageIdle");
	}
	
	// Update is called once per frame
	void Update () {

		// Escape is ignored once the end panel is shown, so pausing cannot hide it.
		if (Input.GetKeyDown (KeyCode.Escape) && !GameOvrPanel.activeSelf) {
			OnPauseClicked ();
		}

		TotalTime += Time.deltaTime;
		CurrentTime = TotalTime + timeDiffrence;

		// Uses real time, so it keeps swinging while paused; the cosine keeps the angle between
		// -10 and 10 degrees, with a period of about 6.28 s.
		Pandulm.transform.rotation = Quaternion.Euler(0,0,Mathf.Cos(Time.realtimeSinceStartup*1)*10);

		// Windows are open intervals, and single-moment actions sit in 0.2–0.5 s windows that run
		// on every frame inside them. Each window must therefore be longer than one frame's
		// deltaTime, or its action can be skipped.
		if (CurrentTime > 2 && CurrentTime < 4) {
			Camera.main.transform.Translate (Vector2.right * 2 * Time.deltaTime);
		}
		if (CurrentTime > 3 && CurrentTime < 6) {
			// Translate moves in the object's local axes: with no rotation, 1.2 units per second
			// for 3 s moves the mouse about 3.6 units left.
			Mouse.transform.Translate (Vector2.left * 1.2f * Time.deltaTime);
		}


		if (CurrentTime > 10.5f && CurrentTime < 11) {
			ShockMouse.SetActive (true);
			Mouse.SetActive (false);
		}
		// A z rotation of 270 turns the mouse's local left into world up. From 6.2 s, each "left"
		// translate makes it climb the clock.
		if (CurrentTime > 6 && CurrentTime < 6.2f) {
			Mouse.transform.rotation = Quaternion.Euler (0, 0, 270);
		}		
		if (CurrentTime > 13 && CurrentTime < 13.2f) {
			HoursNeedle.transform.rotation = Quaternion.Euler (0, 0,60);
			MinutsNeedle.transform.rotation = Quaternion.Euler (0, 0,90);
		}
		if (CurrentTime > 31.4f && CurrentTime < 31.6f) {
			HoursNeedle.transform.rotation = Quaternion.Euler (0, 0, 33);
		}
		if (CurrentTime > 46f && CurrentTime < 46.2f) {
			HoursNeedle.transform.rotation = Quaternion.Euler (0, 0, 0);
		}	
		if (CurrentTime > 59.5f && CurrentTime < 60f) {
			HoursNeedle.transform.rotation = Quaternion.Euler (0, 0,-30);
		}

		if (CurrentTime > 6.2f && CurrentTime < 11) {
			Mouse.GetComponent<Animator> ().Play ("MouseFastWalking");
			Mouse.transform.Translate (Vector2.left * 2.5f * Time.deltaTime);
		}

		if (CurrentTime > 6 && CurrentTime < 9) {
			t1 += Time.deltaTime;
			// Mathf.SmoothStep clamps its t to 0..1. When t1 is near 0, the inner value is about
			// 0.1 and the size about 6.92. At t1 = 3, t1/speed = 0.12, the inner step gives about
			// 0.57, and the size eases to about 5.2.
			Camera.main.GetComponent<Camera>().orthographicSize = Mathf.SmoothStep(7,4,Mathf.SmoothStep(0.1f,12,t1/speed));
		}

		if (CurrentTime > 7 && CurrentTime < 10.5f) {			
			Camera.main.transform.Translate (Vector2.up * 3 * Time.deltaTime);
		}

		if (CurrentTime > 10.5f && CurrentTime < 10.7f) {
			Mouse.transform.rotation = Quaternion.Euler (0, 0, 0);
			// Placed at the clock top while hidden, ready to be shown again later.
			Mouse.transform.position = new Vector3(6.76f, 3.93f, 0f);
		}	
		if (CurrentTime > 10.7f && CurrentTime < 11.2f) {
		}
		// The climbing mouse is hidden and replaced by the falling sprite, while the camera drops
		// 5 units per second for 2.5 s, about 12.5 units.
		if (CurrentTime > 14.5f && CurrentTime < 17) {
			
			ShockMouse.SetActive (false);
			Mouse.SetActive (false);
			FallingMouse.SetActive (true);
			FallingMouse.transform.Translate (Vector2.right * 5f * Time.deltaTime);
			Camera.main.transform.Translate (Vector2.down * 5f * Time.deltaTime);
		}
		if (CurrentTime > 17 && CurrentTime < 17.2f) {
			// A y rotation of 180 mirrors the mouse, so the next left translate carries it world
			// right, the same way the camera pans.
			Mouse.transform.rotation = Quaternion.Euler (0, 180, 0);
			Mouse.transform.position = new Vector3 (9.033f, -8.86f, 0f);
			FallingMouse.SetActive (false);
			Mouse.SetActive (true);
			Mouse.GetComponent<Animator> ().Play ("MouseFastWalking");
			Cat.GetComponent<Animator> ().Play ("CatMewing");
		}
		if (CurrentTime >17.2f && CurrentTime < 21) {
			Camera.main.transform.Translate (Vector2.right * 2.2f * Time.deltaTime);
			Mouse.transform.Translate (Vector2.left * 3f * Time.deltaTime);
		}
		if (CurrentTime > 21 && CurrentTime < 22) {
			Cat.GetComponent<Animator> ().Play ("CatSleeping");
			// Fades alpha by about 1 over this one-second window; the 22–23 window adds it back.
			Mouse.GetComponent<SpriteRenderer> ().color -= new Color (0, 0, 0, 1 * Time.deltaTime);
		}
		if (CurrentTime > 22 && CurrentTime < 23) {
			Mouse.transform.rotation = Quaternion.Euler (0, 0, 0);
			Mouse.GetComponent<SpriteRenderer> ().color += new Color (0, 0, 0, 1 * Time.deltaTime);
		}
		if (CurrentTime > 23 && CurrentTime < 24) {
			Mouse.GetComponent<Animator> ().Play ("MouseLooking");
		}
		if (CurrentTime > 24 && CurrentTime < 27) {
			Mouse.GetComponent<Animator> ().Play ("MouseFastWalking");
			Mouse.transform.Translate (Vector2.left * 4.2f * Time.deltaTime);
			Camera.main.transform.Translate (Vector2.left * 4 * Time.deltaTime);
		}
		if (CurrentTime > 27 && CurrentTime < 27.2f) {
			Mouse.transform.rotation = Quaternion.Euler (0, 0,270);
		}

		if (CurrentTime > 27.2f && CurrentTime < 32) {
			Camera.main.transform.Translate (Vector2.up * 1.9f * Time.deltaTime);
			Mouse.GetComponent<Animator> ().Play ("MouseFastWalking");
			Mouse.transform.Translate (Vector2.left * 2.5f * Time.deltaTime);
			// Keeps the falling sprite reset to the clock top on every frame, so the second fall
			// starts from the same place as the first.
			FallingMouse.transform.position = new Vector3 (7.78f, 3.13f, 0f);
		}
		if (CurrentTime > 32f && CurrentTime < 33)  {
			Mouse.transform.rotation = Quaternion.Euler(0, 0, 0);
			Mouse.transform.position = new Vector3(6.76f, 3.93f, 0f);
		}
		if (CurrentTime > 32.2f && CurrentTime < 34) {
			Mouse.SetActive (false);
			ShockMouse.SetActive (true);
		}
		if (CurrentTime > 34 && CurrentTime < 37) {
			ShockMouse.SetActive (false);
			FallingMouse.SetActive (true);
			FallingMouse.transform.Translate (Vector2.right * 5f * Time.deltaTime);
			Camera.main.transform.Translate (Vector2.down * 3.1f * Time.deltaTime);
			Camera.main.transform.Translate (Vector2.left * 4.1f * Time.deltaTime);
		}
		// Overlaps the 40–46 window and resets the position each frame before that translate runs.
		// The mouse therefore only climbs from 42.5 to 46, about 10.5 units.
		if (CurrentTime > 40.5f && CurrentTime < 42.5f) {
			Mouse.SetActive (true);
			FallingMouse.SetActive (false);
			Mouse.transform.rotation = Quaternion.Euler (0, 0, 270);
			Mouse.transform.position = new Vector3 (7.57f, -7.49f, 0f);
			Camera.main.transform.Translate (Vector2.right * 6f * Time.deltaTime);

		}
		if (CurrentTime > 40 && CurrentTime < 46) {			
			Mouse.transform.Translate (Vector2.left * 3f * Time.deltaTime);
		}
		if (CurrentTime > 42 && CurrentTime < 45) {			
			Camera.main.transform.Translate (Vector2.up * 3 * Time.deltaTime);
		}
		if (CurrentTime > 46f && CurrentTime < 46.2f) {
			Mouse.GetComponent<Animator> ().Play ("MouseFastWalking");
			// Resets the mouse at the clock top for the third round, so it can be shocked again.
			Mouse.transform.rotation = Quaternion.Euler (0, 10, 0);
			Mouse.transform.position = new Vector3(6.76f, 3.93f, 0f);
			FallingMouse.SetActive (false);
			Mouse.SetActive (true);
			FallingMouse.transform.position = new Vector3 (7.78f, 3.13f, 0f);
		}
		if (CurrentTime > 46.5f && CurrentTime < 49) {
			Mouse.SetActive (false);
			ShockMouse.SetActive (true);
		}
		if (CurrentTime > 49 && CurrentTime < 51) {
			ShockMouse.SetActive (false);
			FallingMouse.SetActive (true);
			FallingMouse.transform.Translate (Vector2.right * 5f * Time.deltaTime);
			Camera.main.transform.Translate (Vector2.down * 3.1f * Time.deltaTime);
		}
		if (CurrentTime > 51 && CurrentTime < 51.2f) {
			Mouse.transform.rotation = Quaternion.Euler (0, 180, 0);
			Mouse.transform.position = new Vector3 (9.033f, -8.86f, 0f); 
			FallingMouse.SetActive (false);
			Mouse.SetActive (true);
			Mouse.GetComponent<Animator> ().Play ("MouseFastWalking");
		}
		if (CurrentTime > 51.5f && CurrentTime < 54.5f) {
			Mouse.transform.Translate (Vector2.left * 4f * Time.deltaTime);
			Camera.main.transform.Translate (Vector2.right * 4f * Time.deltaTime);
		}		
		// Overlaps the next window by 0.1 s, so the bulb, idea sprite and rotation reset come
		// together.
		if (CurrentTime > 55.5f && CurrentTime < 56f) {
			Bulb.SetActive (true);
			Mouse.SetActive (false);
			IdeaMouse.SetActive (true);
		}
		if (CurrentTime > 55.6f && CurrentTime < 56f) {
			Mouse.transform.rotation = Quaternion.Euler (0, 0, 0);
		}

		if (CurrentTime > 56f && CurrentTime < 59) {			
			IdeaMouse.SetActive (false);
			Bulb.SetActive (false);			
			HeadphoneMouse.SetActive (true);
			Camera.main.transform.Translate (Vector2.left * 4f * Time.deltaTime);
			HeadphoneMouse.transform.Translate (Vector2.left * 6f * Time.deltaTime);
		}
		if (CurrentTime > 59 && CurrentTime < 59.5f) {	
			HeadphoneMouse.transform.Translate (Vector2.left * 4 * Time.deltaTime);
			HeadphoneMouse.transform.Translate (Vector2.down * 4 * Time.deltaTime);
		}
		if (CurrentTime > 59.5f && CurrentTime < 59.6f) {	
			// Moves the headphones from the mouse onto the cat by swapping which sprites are
			// active.
			Headphone.SetActive (false);
			CatHeadPhone.SetActive (true);
		}
		if (CurrentTime > 59.6f && CurrentTime < 60f) {
			HeadphoneMouse.transform.rotation = Quaternion.Euler (0, 180, 0);
		}
		if (CurrentTime > 59.8f && CurrentTime < 61.2f) {	
			Mouse.transform.rotation = Quaternion.Euler (0, 0, 270);
			// Placed at the clock base while still hidden; it is shown again from 61.2.
			Mouse.transform.position = new Vector3 (7.58f, -7.75f, -1.048f);
			HeadphoneMouse.transform.Translate (Vector2.left * 4 * Time.deltaTime);
			HeadphoneMouse.transform.Translate (Vector2.up * 1 * Time.deltaTime);
		}
		if (CurrentTime > 61.2f && CurrentTime < 63) {
			HeadphoneMouse.SetActive (false);
			Mouse.SetActive (true);
			Mouse.GetComponent <Animator> ().Play("MouseFastWalking");
			Mouse.transform.Translate (Vector2.left * 6 * Time.deltaTime);
			Camera.main.transform.Translate (Vector2.up * 4f * Time.deltaTime);
		}
		if (CurrentTime > 63 && CurrentTime < 63.2f) {
			Mouse.transform.rotation = Quaternion.Euler (0, 0, 0);
			Mouse.transform.position = new Vector3 (6.08f, 4.05f, -1.04f);
		}
		if (CurrentTime > 63.2f && CurrentTime < 64.5f) {						
			Mouse.transform.Translate (Vector2.left * 5f * Time.deltaTime);
		} 		
		if (CurrentTime > 64.5f && CurrentTime < 64.7f) {						
			// A z rotation of -270 turns local left into world down, so the next window runs the
			// mouse back down the clock.
			Mouse.transform.rotation = Quaternion.Euler (0, 0, -270);
		}
		if (CurrentTime > 64.6f && CurrentTime < 67) {						
			Mouse.transform.Translate (Vector2.left * 5f * Time.deltaTime);
			Camera.main.transform.Translate (Vector2.down * 3 * Time.deltaTime);
		}
		if (CurrentTime > 67 && CurrentTime < 67.2f) {						
			Mouse.transform.rotation = Quaternion.Euler (0, 0, 0);
		} 
		if (CurrentTime > 67.2f && CurrentTime < 69) {						
			Mouse.GetComponent <Animator> ().Play("MouseFastWalking");
			Mouse.transform.Translate (Vector2.left * 8f * Time.deltaTime);
			Camera.main.transform.Translate (Vector2.left * 7 * Time.deltaTime);
		} 
		// Overlaps the 67.2–69 run, so for 0.5 s the mouse moves left and down together.
		if (CurrentTime > 68.5f && CurrentTime < 69.5f) {						
			Mouse.transform.Translate (Vector2.down * 2f * Time.deltaTime);
		} 
		if (CurrentTime > 69.5f && CurrentTime < 70) {						
			Cage.GetComponent<Animator> ().Play ("CageAnim");
			Mice.transform.Translate (Vector2.right * 1f * Time.deltaTime);
		}
		if (CurrentTime > 70f && CurrentTime < 72) {						
			Mouse.transform.rotation = Quaternion.Euler (0, 180, 0);
			Mice.transform.rotation = Quaternion.Euler (0, 180, 0);
			Mice.GetComponent<Animator>().Play( "MiceWalking");
		}
		if (CurrentTime > 72f && CurrentTime < 73) {						
			// The idle group of freed mice is replaced by a separate running group that follows
			// the mouse.
			Mice.SetActive (false);
			MiceRunning.SetActive (true);
			Mouse.transform.Translate (Vector2.left * 2f * Time.deltaTime);
			Mouse.transform.Translate (Vector2.up * 2f * Time.deltaTime);
			MiceRunning.transform.Translate (Vector2.left * 2f * Time.deltaTime);
			MiceRunning.transform.Translate (Vector2.up * 2f * Time.deltaTime);
		}
		if (CurrentTime > 73f && CurrentTime < 75) {
			Mouse.transform.Translate (Vector2.left * 4f * Time.deltaTime);
			MiceRunning.transform.Translate (Vector2.left * 4f * Time.deltaTime);
		}
		if (CurrentTime > 75f && CurrentTime < 75.2f) {
			Mouse.transform.position = new Vector3(-0.83f, -6.96f, -1.04f);
			MiceRunning.transform.position = new Vector3(-0.86f, -5.56f, -3.2f);
		}
		if (CurrentTime > 75.2f && CurrentTime < 77) {
			MiceRunning.transform.rotation = Quaternion.Euler (0, 180, 270);
			Mouse.transform.rotation = Quaternion.Euler (0, 180, 270);
			MiceRunning.transform.Translate (Vector2.left * 5.5f * Time.deltaTime);
			Mouse.transform.Translate (Vector2.left * 5.5f * Time.deltaTime);
		}
		// Overlaps the 75.2 run. Resetting position and size each frame holds a fixed wide shot,
		// with the orthographic size raised from about 5 to 13.
		if (CurrentTime > 75 && CurrentTime < 76) {
			Camera.main.transform.position = new Vector3 (0f, 0f, -10);
			Camera.main.orthographicSize = 13;
		}
		if (CurrentTime > 77 && CurrentTime < 77.2f) {
			Mouse.transform.position = new Vector3 (0.41f, 3.83f, -1.04f);
			Mouse.transform.rotation = Quaternion.Euler (0, 180, 0);
			MiceRunning.transform.position = new Vector3(1.28f, 3.93f, -3.2f);
			MiceRunning.transform.rotation = Quaternion.Euler (0, 180, 0);
		}
		if (CurrentTime > 77.2f && CurrentTime < 78) {
			MiceRunning.transform.Translate (Vector2.left * 6 * Time.deltaTime);
			Mouse.transform.Translate (Vector2.left * 6f * Time.deltaTime);
		}
		if (CurrentTime > 78f && CurrentTime < 78.2f) {
			Mouse.transform.rotation = Quaternion.Euler (0, 180, 90);
			MiceRunning.transform.rotation = Quaternion.Euler (0, 180, 90);
			Mouse.transform.position = new Vector3 (7.63f, 1.02f, -1.04f);
			MiceRunning.transform.position = new Vector3 (7.59f, 1.86f, -3.2f);
		}
		if (CurrentTime > 78.2f && CurrentTime < 80) {
			Mouse.transform.Translate (Vector2.left * 5f * Time.deltaTime);
			MiceRunning.transform.Translate (Vector2.left * 5f * Time.deltaTime);
		}
		if (CurrentTime > 80 && CurrentTime < 80.2f) {
			MiceRunning.transform.position = new Vector3 (6.63f, -8.06f, -3.2f);
			MiceRunning.transform.rotation = Quaternion.Euler (0, 180, 0);
			Mouse.transform.position = new Vector3 (6.63f, -8.06f, -3.2f);
			Mouse.transform.rotation = Quaternion.Euler (0, 180, 0);
		}
		if (CurrentTime > 80.2f && CurrentTime < 83) {
			Mouse.transform.Translate (Vector2.left * 5f * Time.deltaTime);
			MiceRunning.transform.Translate (Vector2.left * 5f * Time.deltaTime);
		}
		// Once reached, timeScale 0 stops the clock, so CurrentTime stays above 83 and this block
		// runs again every frame while the scene stays loaded.
		if (CurrentTime > 83) {			
			GameOvrPanel.SetActive (true);
			Time.timeScale = 0;
		}
	}
	public void OnNextButton(){
		// Loads the scene one build index later, so it depends on the build order; the last scene
		// has no next one.
		int sceneNo = Application.loadedLevel;
		Application.LoadLevel (sceneNo+1);
	}
		
	public void OnPauseClicked(){
		// Audio is not stopped by timeScale, so it is paused here to stay in step with the frozen
		// clock.
		PoemAudio.Pause ();
		GameOvrPanel.SetActive (false);
		PausePanel.SetActive (true);
		PlayPanel.SetActive (false);
	 
		pause_ad_counter++;
		// The counter is incremented first, so presses 2, 4, 6 and so on request an interstitial,
		// while odd presses do not.
		if (pause_ad_counter % 2 == 0 && pause_ad_counter != 0) {
			admobdemo.instance.showInterstitial ();
		}

		Time.timeScale = 0;
		Debug.Log ("Pause Clicked...");
	}

	public void OnResumeClicked(){
        PoemAudio.Play();

        // Restoring timeScale lets TotalTime advance again from where it stopped, keeping the
        // timeline aligned with the resumed audio.
        Time.timeScale = 1;
		PlayPanel.SetActive (true);
		GameOvrPanel.SetActive (false);
		PausePanel.SetActive (false);
	}

	public void OnReplay(){
 
		// A fresh load resets TotalTime, t1 and the pause counter, and Start sets timeScale back
		// to 1.
		Application.LoadLevel ("HickoryDickory");
	}
	public void OnHomeClicked(){
		admobdemo.instance.showInterstitial ();
		// Restored before loading, since timeScale is global and would otherwise carry a frozen
		// value into the loaded scene.
		Time.timeScale = 1;
		GameObject poemManager = GameObject.Find ("bundlehickorydicory(Clone)");

		// A static field keeps its value across scene loads, so this flag survives the reload of
		// the current scene below.
		StaticVariables.isBackPressed = true;
		Application.LoadLevel (Application.loadedLevel);
	}
}
