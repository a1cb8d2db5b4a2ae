/*
 * Plays a timed cutscene. Each frame, Update adds the scaled frame time to a clock and offsets it
 * by 1.5 s. It then checks a list of time windows that move the sheep and sacks, fade the dust
 * sprites, switch Animator states, and pan and zoom the main camera. The clock grows only by
 * Time.deltaTime, so setting Time.timeScale to 0 on pause or at the end freezes the whole
 * timeline. The button handlers toggle the three panels, pause or play the poem audio, show an
 * interstitial through the admobdemo singleton, or load another scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class BabaControllr : MonoBehaviour {
	/// <summary>
	/// Pause count for this scene instance; it is back at 0 whenever the scene loads.
	/// </summary>
	int pause_ad_counter;
	private float TotalTime;
	public float CurrentTime;
	public GameObject PlayPanel;
	public GameObject PausePanel;
	public GameObject GameOvrPanel;
	/// <summary>
	/// Offset added to the running time, so the clock starts at 1.5; the window at 4, for example,
	/// opens 2.5 s after the scene starts.
	/// </summary>
	float timeDiffrence = 1.5f;
	public GameObject BrownSheep;
	public GameObject BlackSheep;
	public GameObject Sack1;
	public GameObject Sack2;
	public GameObject Sack3;
	public GameObject Master;
	public GameObject Dame;
	public GameObject Boy;
	public GameObject Dust;
	public GameObject Dust1;
	public GameObject Dust2;
	float Speed=25f;
	/// <summary>
	/// Seconds spent inside each of the three zoom windows; they are never reset, so each zoom
	/// plays once per scene load.
	/// </summary>
	float t1;
	float t2;
	float t3;
	public AudioSource PoemAudio;
	// Use this for initialization
	void Start () {
		// Time.timeScale persists across scene loads, so without this a replay or load made while
		// paused or after the end would start frozen.
		Time.timeScale =1;

		PlayPanel.SetActive (true);
		PausePanel.SetActive (false);
		GameOvrPanel.SetActive (false);
		Master.GetComponent<Animator> ().Play ("MasterIdle");
		Dame.GetComponent<Animator> ().Play ("DameIdle");
		Boy.GetComponent<Animator> ().Play ("BoyIdle");
	}	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && GameOvrPanel.activeSelf == false) {
			OnPauseClicked ();
		}
		TotalTime = TotalTime + Time.deltaTime;
		CurrentTime = TotalTime+(timeDiffrence);
		if (CurrentTime > 4 && CurrentTime < 10.3) {
			// At 0.8 units per second for the 6.3 s window, the brown sheep moves about 5 units
			// right.
			BrownSheep.transform.Translate (Vector2.right * 0.8f * Time.deltaTime);
		}
		if (CurrentTime > 12 && CurrentTime < 13) {
			BlackSheep.GetComponent<Animator> ().Play ("SheepLookingUp");
		}
		if (CurrentTime > 13 && CurrentTime < 14) {
			BrownSheep.GetComponent<Animator> ().Play ("BrownSheepTalking");
		}
		// A 0.2 s window: if a single frame's deltaTime is longer than that, no frame lands inside
		// it and the state is not played.
		if (CurrentTime > 18.2f && CurrentTime < 18.4f) {
			BrownSheep.GetComponent<Animator> ().Play ("BSheepIdle");
		}
		if (CurrentTime > 18.8f && CurrentTime < 19.5f) {
			BlackSheep.GetComponent<Animator> ().Play ("YesSir");
		}
		if (CurrentTime > 20 && CurrentTime < 20.8f) {
			Sack1.transform.Translate (Vector2.down * 16 * Time.deltaTime);
			// Starting from an alpha of 1, the 0.8 s window removes about 0.27 of alpha; the
			// full-rate windows at 22.5, 23.5 and 24.5 remove about 1 more, so each dust sprite
			// ends transparent.
			Dust.GetComponent<SpriteRenderer> ().color -= new Color (0f, 0f, 0f, 1f * Time.deltaTime / 3f);
		}
		if (CurrentTime > 20.8f && CurrentTime < 21.6f) {
			Sack2.transform.Translate (Vector2.down * 16 * Time.deltaTime);
			Dust1.GetComponent<SpriteRenderer> ().color -= new Color (0f, 0f, 0f, 1f * Time.deltaTime / 3f);
		}
		if (CurrentTime > 21.6f && CurrentTime < 22.4f) {
			Sack3.transform.Translate (Vector2.down * 16 * Time.deltaTime);
			Dust2.GetComponent<SpriteRenderer> ().color -= new Color (0f, 0f, 0f, 1f * Time.deltaTime / 3f);
		}
		if (CurrentTime > 20 && CurrentTime < 22) {
			// Over the 2 s window the camera shifts about 2.8 right and 3.0 down; the window at 31
			// moves it back by the same amounts, and the one at 51 repeats the shift.
			Camera.main.transform.Translate (Vector2.right *1.4f * Time.deltaTime);
			Camera.main.transform.Translate (Vector2.down *1.5f * Time.deltaTime);
		}
		if (CurrentTime > 20f && CurrentTime < 23f) {
			t1 += Time.deltaTime;
			float a1 = t1 / Speed;
			// The inner SmoothStep starts at 0.8, so the first frame jumps the size from 7 to
			// about 3.42; the inner value reaches 1 once t1 is near 1.95 s, and the size then
			// holds at 3 until the window closes.
			Camera.main.orthographicSize = Mathf.SmoothStep(7, 3, Mathf.SmoothStep(0.8f,12, a1));
		}
		if (CurrentTime > 26 && CurrentTime < 28) {
			Master.GetComponent<Animator> ().Play ("Master");
		}
		if (CurrentTime > 22.5f && CurrentTime < 23.5) {
			Dust.GetComponent<SpriteRenderer> ().color -= new Color (0f, 0f, 0f, 1f * Time.deltaTime);
		}
		if (CurrentTime > 23.5f && CurrentTime < 24.5) {
			Dust1.GetComponent<SpriteRenderer> ().color -= new Color (0f, 0f, 0f, 1f * Time.deltaTime);
		}
		if (CurrentTime > 24.5f && CurrentTime < 25.5) {
			Dust2.GetComponent<SpriteRenderer> ().color -= new Color (0f, 0f, 0f, 1f * Time.deltaTime);
		}
		if (CurrentTime > 28 && CurrentTime < 30) {
			Master.GetComponent<Animator> ().Play ("MasterIdle");
			Dame.GetComponent<Animator> ().Play ("DameLooking");
		}
		if (CurrentTime > 30f && CurrentTime < 32f) {
			Dame.GetComponent<Animator> ().Play ("DameIdle");
			Boy.GetComponent<Animator> ().Play ("LittleBoy");
		}
		if (CurrentTime > 33 && CurrentTime <33.2f) {
			Boy.GetComponent<Animator> ().Play ("BoyIdle");
			BlackSheep.GetComponent<Animator> ().Play ("BlackSheepEatng");
		}
		if (CurrentTime > 31 && CurrentTime < 33) {
			Camera.main.transform.Translate (Vector2.left *1.4f * Time.deltaTime);
			Camera.main.transform.Translate (Vector2.up *1.5f * Time.deltaTime);
		}
		if (CurrentTime > 33 && CurrentTime < 36f) {
			t2 += Time.deltaTime;
			// As in the zoom at 20, the first frame sets the size near 6.58, and it eases back to 7
			// once t2 is near 1.95 s.
			float b2 = t2 / Speed;
			Camera.main.orthographicSize = Mathf.SmoothStep(3, 7, Mathf.SmoothStep(0.8f,12, b2));
		}
		if (CurrentTime > 45.20 && CurrentTime < 47.5f) {
			BrownSheep.GetComponent<Animator> ().Play ("BrownSheepTalking");
		}
		if (CurrentTime > 47.5f && CurrentTime < 50f) {
			BrownSheep.GetComponent<Animator> ().Play ("BSheepIdle");
		}
		if (CurrentTime > 49.5 && CurrentTime < 51) {
			BlackSheep.GetComponent<Animator> ().Play ("YesSir");
		}
		if (CurrentTime > 51 && CurrentTime < 53) {
			Camera.main.transform.Translate (Vector2.right *1.4f * Time.deltaTime);
			Camera.main.transform.Translate (Vector2.down *1.5f * Time.deltaTime);
		}
		if (CurrentTime > 51f && CurrentTime < 54f) {
			t3 += Time.deltaTime;
			float b3 = t3 / Speed;
			Camera.main.orthographicSize = Mathf.SmoothStep(7, 3, Mathf.SmoothStep(0.8f,12, b3));
		}
		if (CurrentTime > 55.5 && CurrentTime < 57.5f) {
			Master.GetComponent<Animator> ().Play ("Master");
		}
		if (CurrentTime > 57.5 && CurrentTime < 59.5f) {
			Master.GetComponent<Animator> ().Play ("MasterIdle");
			Dame.GetComponent<Animator> ().Play ("DameLooking");
		}
		if (CurrentTime > 59.5f && CurrentTime < 61.5f) {
			Dame.GetComponent<Animator> ().Play ("DameIdle");
			Boy.GetComponent<Animator> ().Play ("LittleBoy");
		}
		if (CurrentTime > 61.5 && CurrentTime < 61.7f) {
			Boy.GetComponent<Animator> ().Play ("BoyIdle");
		}
		// The window is open-ended and the clock stops once deltaTime is 0, so these calls repeat
		// every frame; the Escape check above is skipped while the game-over panel is active.
		if (CurrentTime > 69) {
			Time.timeScale = 0;
			GameOvrPanel.SetActive (true);
			PoemAudio.Pause ();
		}
	}
	public void OnNextButton(){
		int i = Application.loadedLevel;
		Application.LoadLevel (i + 1);
	}
	public void OnPauseClicked(){
		PoemAudio.Pause ();
		GameOvrPanel.SetActive (false);
		PausePanel.SetActive (true);
		PlayPanel.SetActive (false);
		Time.timeScale = 0;
		this.pause_ad_counter = pause_ad_counter + 1;
		// The counter is raised before the test, so the interstitial shows on every second pause:
		// the 2nd, the 4th and so on.
		if (this.pause_ad_counter % 2 == 0 && pause_ad_counter != 0) {
			admobdemo.instance.showInterstitial ();
		}

		Debug.Log("Pause Clicked...");
	}
	public void OnResumeClicked(){
		Time.timeScale = 1;
		PoemAudio.Play ();
		PlayPanel.SetActive (true);
		GameOvrPanel.SetActive (false);
		PausePanel.SetActive (false);
	}
	public void OnReplay(){	
		Application.LoadLevel ("BlackSheep");
	}
	public void OnHomeClicked(){	
		// Time.timeScale is left unchanged here, so the loaded scene receives whatever value pause
		// or game over set.
		admobdemo.instance.showInterstitial ();
		Application.LoadLevel ("PoemsSelectionScene");
	}
}
