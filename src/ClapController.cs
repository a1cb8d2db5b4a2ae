/*
 * Plays a timed song scene. Each frame, Update advances a clock of scaled frame time plus 1.5 s
 * and walks a group of children back and forth between x 0 and 2.5. It also checks fixed time
 * windows that switch the Boy and Girl Animator states, show, hide and rotate props, and move a
 * bee, a bug and an alien. The walking speed is an integer that the windows set to 0 or 1, which
 * stops and restarts the patrol. Pausing and the end at 75 set Time.timeScale to 0, which halts
 * the clock.
 */
using UnityEngine;
using UnityEngine.UI;
public class ClapController : MonoBehaviour {
	int pause_ad_counter;
	private float TotalTime;
	public float CurrentTime;
	public GameObject PlayPanel;
	public GameObject PausePanel;
	public GameObject GameOvrPanel;
	bool flag=false;
	public GameObject Children;
	public GameObject Boy;
	public GameObject Girl;
	public GameObject Jhony;
	public GameObject Bee;
	public GameObject Alien;
	public GameObject Bug;
	public GameObject Bear;
	int speed=1;
	float timeDiffrence = 1.5f;
	bool walking =true;
	public AudioSource PoemAudio;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		PlayPanel.SetActive (true);
		PausePanel.SetActive (false);
		GameOvrPanel.SetActive (false);
	}
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && GameOvrPanel.activeSelf == false) {
			OnPauseClicked ();
		}
	
		// These checks run before the clock is advanced below, so they see the previous frame's
		// time; on the first frame CurrentTime holds its serialized value, 0 unless set in the
		// Inspector.
		if (CurrentTime > 26 && CurrentTime < 35.6) {
			Bee.SetActive (true);
			// Translate works in local space, so this path follows the bee's current rotation; the
			// window at 47 zeroes that rotation before moving it again.
			Bee.transform.Translate (Vector2.left * 1f * Time.deltaTime);
			Bee.transform.Translate (Vector2.up * 2f * Time.deltaTime);
		}
		if (CurrentTime > 12 && CurrentTime < 13) {
			// Turning at -30 degrees per second for 1 s, then back at +30 in the window at 14,
			// leaves Jhony near its starting angle; the pair at 24.5 and 25.5 repeats this, while
			// the bear swings 50 degrees out and back.
			Jhony.transform.Rotate (0, 0, -30*Time.deltaTime);
		}

		if (CurrentTime > 14 && CurrentTime < 15) {
			Jhony.transform.Rotate (0, 0, 30*Time.deltaTime);
		}

		if (CurrentTime > 15.5f && CurrentTime < 16.5) {
			Bear.SetActive (true);
			Bear.transform.Rotate (0, 0, 50*Time.deltaTime);
		}
		if (CurrentTime > 16.5f && CurrentTime < 17.5) {
			Bear.transform.Rotate (0, 0, -50*Time.deltaTime);
		}
		if (CurrentTime > 24.5 && CurrentTime < 25.5) {
			Jhony.transform.Rotate (0, 0, -30 * Time.deltaTime);
			Bear.transform.Rotate (0, 0, 50 * Time.deltaTime);
		}
		if (CurrentTime > 25.5 && CurrentTime < 26.5) {
			Jhony.transform.Rotate (0, 0, 30 * Time.deltaTime);
			Bear.transform.Rotate (0, 0, -50 * Time.deltaTime); 
		}
		TotalTime = TotalTime + Time.deltaTime;
		CurrentTime = TotalTime+(timeDiffrence);
		// flag changes only at the edges: at x >= 2.5 the children head left, at x <= 0 right, and
		// in between they keep the last direction; flag starts false, so they first walk left.
		if (Children.transform.position.x >= 2.5f) {
			flag = false;
				}
				else if (Children.transform.position.x <= 0f) {
				flag = true;
				}
				if (flag==true) {
					// Movement uses speed as it is now, so a change made by a window further down
					// takes effect next frame; the 0 set at 10.5 lasts until 26.5 sets 1.
					Children.transform.Translate (Vector2.right * speed * Time.deltaTime);
				}
				if (flag==false) {
					Children.transform.Translate (Vector2.left * speed * Time.deltaTime);
				}
				if (CurrentTime > 10.5 && CurrentTime < 12) {
					speed = 0;
					Boy.GetComponent<Animator> ().Play ("IfURHappy");
					Girl.GetComponent<Animator> ().Play ("IfURHappy");
				}
		if (CurrentTime > 12 && CurrentTime < 15) {
			Boy.GetComponent<Animator> ().Play ("BoyClap");
			Girl.GetComponent<Animator> ().Play ("GirlClap");
		}
		if (CurrentTime > 15 && CurrentTime < 16) {
			Boy.GetComponent<Animator> ().Play ("IfURHappy");
			Girl.GetComponent<Animator> ().Play ("IfURHappy");
		}if (CurrentTime > 17 && CurrentTime < 19) {
			Boy.GetComponent<Animator> ().Play ("BoyClap");
			Girl.GetComponent<Animator> ().Play ("GirlClap");
		}
		if (CurrentTime > 18 && CurrentTime < 19) {
			Bear.SetActive (false);
		}
		if (CurrentTime > 21 && CurrentTime < 22) {
			Boy.GetComponent<Animator> ().Play ("BFaceShow");
			Girl.GetComponent<Animator> ().Play ("GFaceShow");
		}
		if (CurrentTime >= 22 && CurrentTime < 24) {
			Boy.GetComponent<Animator> ().Play ("IfURHappy");
			Girl.GetComponent<Animator> ().Play ("IfURHappy");
		}
		if (CurrentTime > 24 && CurrentTime < 25) {
			Boy.GetComponent<Animator> ().Play ("BoyClap");
			Girl.GetComponent<Animator> ().Play ("GirlClap");
		}
		if (CurrentTime > 24.7f && CurrentTime < 25) {
			Bear.SetActive (true);
		}

		if (CurrentTime > 26.5f && CurrentTime < 32) {
			Bear.SetActive (false);
			speed = 1;
			Boy.GetComponent<Animator> ().Play ("BoyDance");
			Girl.GetComponent<Animator> ().Play ("GirlDance");
		}
		// The bug's windows are listed out of order but do not overlap: it walks right at 1 unit
		// per second from 26 to 35, stomps at 35 and again at 40, walks at 1 from 36 to 40, and at
		// 2 from 40.5 to 45.
		if (CurrentTime > 26 && CurrentTime < 35) {
			Bug.SetActive (true);
			Bug.transform.Translate (Vector2.right * 1f * Time.deltaTime);
		}
		if (CurrentTime > 35 && CurrentTime < 36) {
			Bug.GetComponent<Animator> ().Play ("BugStomp");
		}
		if (CurrentTime > 40 && CurrentTime < 40.5f) {
			Bug.GetComponent<Animator> ().Play ("BugStomp");
		}
		if (CurrentTime > 40.5f && CurrentTime < 45) {
			Bug.GetComponent<Animator> ().Play ("BugWalking");
			Bug.transform.Translate (Vector2.right * 2f * Time.deltaTime);
		}
		if (CurrentTime > 36 && CurrentTime < 40) {
			Bug.GetComponent<Animator> ().Play ("BugWalking");
			Bug.transform.Translate (Vector2.right * 1f * Time.deltaTime);
		}
		if (CurrentTime > 32 && CurrentTime < 32.2f) {
			speed = 0;
		}

		if (CurrentTime > 35 && CurrentTime < 36.5f) {
			Boy.GetComponent<Animator> ().Play ("StrompFeet");
			Girl.GetComponent<Animator> ().Play ("StrompFeet");
		}
		if (CurrentTime > 38 && CurrentTime < 40) {
			Boy.GetComponent<Animator> ().Play ("BoyMvngLegs");
			Girl.GetComponent<Animator> ().Play ("GrlMvngLegs");
		}
		if (CurrentTime > 43 && CurrentTime < 44) {
			Boy.GetComponent<Animator> ().Play ("BFaceShow");
			Girl.GetComponent<Animator> ().Play ("GFaceShow");
		}
		if (CurrentTime > 44 && CurrentTime < 46) {
			Boy.GetComponent<Animator> ().Play ("BoyMvngLegs");
			Girl.GetComponent<Animator> ().Play ("GrlMvngLegs");
		}if (CurrentTime > 46 && CurrentTime < 47) {
			Boy.GetComponent<Animator> ().Play ("StrompFeet");
			Girl.GetComponent<Animator> ().Play ("StrompFeet");
		}
		if (CurrentTime > 47 && CurrentTime < 57) {
			speed = 1;
			Boy.GetComponent<Animator> ().Play ("BoyDance");
			Girl.GetComponent<Animator> ().Play ("GirlDance");
		}
		if (CurrentTime > 47 && CurrentTime < 51) {
			Bee.transform.rotation =Quaternion.Euler (0, 0, 0);
			Bee.transform.Translate (Vector2.left * 1f * Time.deltaTime);
			Bee.transform.Translate (Vector2.up * 1.2f * Time.deltaTime);
		}
		if (CurrentTime > 60 && CurrentTime < 60.5f) {
			// Half a second up at 1 unit per second, then half a second down, makes a hop of about
			// 0.5 units; the pair at 71.5 and 72 hops about 1 unit at speed 2.
			Boy.transform.Translate (Vector2.up * 1f * Time.deltaTime);
			Girl.transform.Translate (Vector2.up * 1f * Time.deltaTime);
		}
		if (CurrentTime > 60.5f && CurrentTime < 61) {
			Boy.transform.Translate (Vector2.down * 1f * Time.deltaTime);
			Girl.transform.Translate (Vector2.down * 1f * Time.deltaTime);
		}
		// Open-ended, so from 57 on the patrol stays stopped for the rest of the scene.
		if (CurrentTime > 57) {
			speed = 0;
		}
		if (CurrentTime > 63.5 && CurrentTime < 64) {
			// The alien's windows are also out of order: x is set to 2.5 from 60 to 61, it dips 2
			// units and returns at 62 and again at 63.5, x moves to 0.25 at 65, and it dips once
			// more at 71.
			Alien.transform.Translate (Vector2.down *4* Time.deltaTime);
		}if (CurrentTime > 64 && CurrentTime < 64.5) {
			Alien.transform.Translate (Vector2.up *4* Time.deltaTime);
		}if (CurrentTime > 60 && CurrentTime < 61) {
			Alien.transform.position = new Vector3 (2.50f, Alien.transform.position.y, Alien.transform.position.z);
		}
		if (CurrentTime > 62 && CurrentTime < 62.5) {
			Alien.transform.Translate (Vector2.down *4* Time.deltaTime);
		}if (CurrentTime > 62.5 && CurrentTime < 63) {
			Alien.transform.Translate (Vector2.up *4* Time.deltaTime);
		}if (CurrentTime > 65 && CurrentTime < 65.5) {
			Alien.transform.position = new Vector3 (0.25f, Alien.transform.position.y, Alien.transform.position.z);
		}
		// The faces show from 68 to 69.
		if (CurrentTime > 68 && CurrentTime<69) {
			Boy.GetComponent<Animator> ().Play ("BFaceShow");
			Girl.GetComponent<Animator> ().Play ("GFaceShow");
		}
		if (CurrentTime > 71 && CurrentTime < 71.5) {
			Alien.transform.Translate (Vector2.down *4* Time.deltaTime);
		}
		if (CurrentTime > 71.5 && CurrentTime < 72) {
			Boy.transform.Translate (Vector2.up * 2f * Time.deltaTime);
			Girl.transform.Translate (Vector2.up * 2f * Time.deltaTime);
		}
		if (CurrentTime > 72 && CurrentTime < 72.5) {
			Boy.transform.Translate (Vector2.down * 2f * Time.deltaTime);
			Girl.transform.Translate (Vector2.down * 2f * Time.deltaTime);
		}if (CurrentTime > 71.5 && CurrentTime < 72) {
			Alien.transform.Translate (Vector2.up * 4f * Time.deltaTime);
		}
		if (CurrentTime > 75) {
			// Once past 75 the clock stops because deltaTime is 0, so this runs every frame and
			// the Escape pause stays blocked.
			GameOvrPanel.SetActive (true);
			Time.timeScale = 0;
		}
	}
	public void OnNextButton(){
		Application.LoadLevel ("Mcdonald");
	}
	public void OnPauseClicked(){
		PoemAudio.Pause ();
		GameOvrPanel.SetActive (false);
		PausePanel.SetActive (true);
		PlayPanel.SetActive (false);
		this.pause_ad_counter = pause_ad_counter + 1;
		// The counter is raised before the test, so the ad shows on every second pause: the 2nd,
		// the 4th and so on.
		if (this.pause_ad_counter % 2 == 0 && pause_ad_counter != 0) {
			admobdemo.instance.showInterstitial ();
		}
		Time.timeScale = 0;
		Debug.Log("Pause Clicked...");
	}
	public void OnResumeClicked(){
		PoemAudio.Play ();
		Time.timeScale = 1;
		PlayPanel.SetActive (true);
		GameOvrPanel.SetActive (false);
		PausePanel.SetActive (false);
	}
	public void OnReplay(){	
		Application.LoadLevel ("ClapHands");
	}
	public void OnHomeClicked(){	
		admobdemo.instance.showInterstitial ();
		// Restores the time scale before reloading, because Time.timeScale carries over into the
		// loaded scene.
		Time.timeScale = 1;
		GameObject myPrefab = GameObject.Find ("bundleClap(Clone)");
		// Sets a shared static flag, then reloads the current scene by its build index.
		StaticVariables.isBackPressed = true;
		Application.LoadLevel (Application.loadedLevel);
	}
}
