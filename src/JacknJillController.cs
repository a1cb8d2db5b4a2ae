/*
 * Plays a timed Jack and Jill animation alongside looping background motion, with pause, resume
 * and scene-change handlers. Each frame, Update first runs effects that ignore the timeline: a
 * drifting Test object, a rocking balloon and ship, a pulsing stream, a spinning wheel, and two
 * fireworks that grow, hide and are re-shown by a coroutine one second later. It then adds scaled
 * time to a clock offset by 1.5 s and runs every block whose window holds it. Characters are
 * swapped between variant objects by toggling SetActive and are teleported to fixed positions
 * between scenes. Past 63.5 s the game-over panel shows and time freezes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class JacknJillController : MonoBehaviour {


	public GameObject PlayPanel;
	public GameObject PausePanel;
	public GameObject GameOvrPanel;
	public AudioSource PoemAudio;
    /// <summary>
    /// Counts pause calls so that an interstitial shows only on every second pause.
    /// </summary>
    private int pause_ad_counter;
    /// <summary>
    /// Sum of scaled frame times; it is frozen while Time.timeScale is zero.
    /// </summary>
    private float TotalTime;
	public float CurrentTime;
	/// <summary>
	/// Offsets the timeline so that it starts at 1.5 s.
	/// </summary>
	private float timeDiffrence=1.5f;
	public GameObject Stream;
	public GameObject Ship;
	public GameObject Wheel;
	public GameObject FireWork1;
	public GameObject FireWork2;
	public Sprite FireWork1Sprite;
	public Sprite FireWork2Sprite;
	public GameObject Jill;
	public GameObject Jack;
	public GameObject Ball;
	public GameObject Jack6;
	public Sprite JillnewSprite;
	public Rigidbody2D Jack6RB;
	public Rigidbody2D Stone;
	public GameObject Crown;
	public GameObject Bucket;
	public GameObject Magacian;
	public GameObject Baloon;
	public GameObject Bird;
	public GameObject Jack62;
	public GameObject Crown2;
	public GameObject Test;
	public GameObject JackWdBucket;
	public GameObject FullBucket;
	/// <summary>
	/// Divisor that turns the zoom clock t1 into the input of the camera zoom.
	/// </summary>
	private float speed = 25f;
	/// <summary>
	/// Zoom clock; it advances only while CurrentTime is inside the 2 to 6.5 s window.
	/// </summary>
	private float t1 = 0;


	// Use this for initialization
	void Start () {
		// Time.timeScale is global and survives a scene reload, so a frozen paused or game-over
		// state is undone here.
		Time.timeScale = 1f;
		PlayPanel.SetActive (true);
		PausePanel.SetActive (false);
		GameOvrPanel.SetActive (false);
        Jack.GetComponent<Animator>().Play("JackIdle");
        Jill.GetComponent<Animator>().Play("JillIdle");
        Crown.GetComponent<Animator>().Play("CrownIdle");
	}
	
	// Update is called once per frame
	void Update () {
		// Escape pauses only while the game-over panel is hidden.
		if (Input.GetKeyDown (KeyCode.Escape) && !(GameOvrPanel.activeSelf)) {
			OnPauseClicked();
		}

		// Test drifts one unit right and one unit down per second for the whole scene, independent
		// of the timeline.
		Test.transform.Translate (Vector2.right * 1 * Time.deltaTime);
		Test.transform.Translate (Vector2.down * 1 * Time.deltaTime);

		TotalTime += Time.deltaTime;
		CurrentTime = TotalTime+timeDiffrence;
		// Uses real time since startup, which ignores Time.timeScale, so the balloon keeps rocking
		// between -5 and 5 degrees, with a period of about 6.3 s, even while paused or after game
		// over.
		Baloon.transform.rotation = Quaternion.Euler (0, 0, Mathf.Cos (Time.realtimeSinceStartup * 1) * 5);
		// The stream grows about 0.37 per second (1.3 / 3.5), and the reset below snaps it from 1
		// back to 0.8, so each pulse lasts about 0.54 s.
		Stream.transform.localScale+=new Vector3(1.3f, 1.3f, 1.3f)*Time.deltaTime/3.5f;
		// While shown, FireWork1 grows 2 per second, taking 0.5 s to go from 0.5 to 1.5; FireWork2
		// grows 1 per second, taking 0.4 s to go from 0.1 to 0.5.
		if (FireWork1.activeSelf)
			FireWork1.transform.localScale+=new Vector3(1.0f, 1f, 1f)*Time.deltaTime*2f;
		if (FireWork2.activeSelf)
			FireWork2.transform.localScale+=new Vector3(.5f, .5f, .5f)*Time.deltaTime*2f;
		SpriteRenderer Fwc=FireWork1.GetComponent<SpriteRenderer>();


		// Reset and hide happen in the same frame, so this check is false again and only one
		// ShowFw2 starts per cycle; the coroutine runs on this controller, so it keeps running
		// while the firework is inactive.
		if (FireWork2.transform.localScale.x >= .5f) {
			FireWork2.transform.localScale=new Vector3(.1f, .1f, .1f);
			FireWork2.SetActive(false);
			StartCoroutine(ShowFw2());
		}
		if (Stream.transform.localScale.x >= 1f) {
			Stream.transform.localScale=new Vector3(.8f, .8f, .8f);
		}
		if (FireWork1.transform.localScale.x >= 1.5f) {
			FireWork1.transform.localScale=new Vector3(.5f, .5f, .5f);
			FireWork1.SetActive(false);
			StartCoroutine(ShowFw1());
		}
		// Like the balloon, the ship swings on real time, here between -30 and 30 degrees.
		Ship.transform.rotation = Quaternion.Euler (0, 0, Mathf.Cos (Time.realtimeSinceStartup * 1) * 30);
		// Spins 100 degrees per second of scaled time, so the wheel stops while paused.
		Wheel.transform.Rotate (0,0,1 * Time.deltaTime*100);


		if (CurrentTime > 2f && CurrentTime < 6.5f) {
			t1 = t1 + Time.deltaTime;
			// Mathf.SmoothStep clamps its third argument to 0..1. At t1 = 0 the inner call gives
			// 0.1 and the size is about 5.93; the inner result passes 1 at about t1 = 4.2 s, after
			// which the size holds at 3.5 for the rest of the 4.5 s window.
			Camera.main.orthographicSize = Mathf.SmoothStep (6.0f, 3.5f, Mathf.SmoothStep (0.1f, 12.0f, t1 / speed));
		
			Camera.main.transform.Translate (Vector2.right * 1f * Time.deltaTime);		
		}
		if (CurrentTime > 3.5f && CurrentTime < 6f) {
			Camera.main.transform.Translate (Vector2.down * 0.4f * Time.deltaTime);		
		}

		if (CurrentTime > 7f && CurrentTime < 10f) {
			Jack.GetComponent<Animator>().Play("JackWalking");
			Jill.GetComponent<Animator>().Play("JillWalking");
			Jill.transform.Translate (Vector2.left * 1f * Time.deltaTime);		
		}
		if (CurrentTime > 7f && CurrentTime < 11f) {
            Jack.transform.Translate(Vector2.left * 1f * Time.deltaTime);		
		}

        // Jack tilts about 22 degrees over this second, and because Translate works in local axes,
        // the tilt changes the direction of his later left and up moves.
        if (CurrentTime > 10f && CurrentTime < 11f) {

            Jack.transform.Rotate(0, 0, -22f * Time.deltaTime);

        }
        // Jill tilts by the same 22 degrees, one second after Jack.
        if (CurrentTime > 11f && CurrentTime < 12f) {

            Jill.transform.Rotate(0, 0, -22f*Time.deltaTime);

        }
        if (CurrentTime>10f && CurrentTime < 11f) {
			Jill.transform.Translate (Vector2.left * 1f * Time.deltaTime);	
			Jill.transform.Translate(Vector2.up * .7f * Time.deltaTime);	
		}
		if (CurrentTime>11f && CurrentTime < 13f) {
			Jill.transform.Translate (Vector2.left * 1f * Time.deltaTime);	
			Jill.transform.Translate(Vector2.up * .6f * Time.deltaTime);

            Jack.transform.Translate(Vector2.left * 1f * Time.deltaTime);	
            Jack.transform.Translate(Vector2.up * .2f * Time.deltaTime);
        }
		if (CurrentTime>12.6 && CurrentTime < 15f) {
			Camera.main.transform.Translate (Vector2.left * 0.8f * Time.deltaTime);
		}
		if (CurrentTime>13f && CurrentTime < 16.7f) {
			Jack.GetComponent<Animator>().Play ("JackIdle");
			Jill.transform.Translate (Vector2.left * 1 * Time.deltaTime);	
			Jill.transform.Translate(Vector2.up * .72f * Time.deltaTime);
		}

		if (CurrentTime>16.5 && CurrentTime < 17f) {
			// From here on, gravity acts on the stone's Rigidbody2D at normal strength.
			Stone.gravityScale=1;
			Jill.GetComponent<Animator>().Play("JillFalling");
			// Over this half second the ball moves 5 units right and 2 units down.
			Ball.transform.Translate (Vector2.right * 10 * Time.deltaTime);	
			Ball.transform.Translate(Vector2.down * 4 * Time.deltaTime);


		}
		if (CurrentTime>17f && CurrentTime < 17.2f) {
			// Speed zero freezes Jill's animation on its current frame until 29.5 s, when the
			// speed is set to 0.5.
			Jill.GetComponent<Animator>().speed=0f;
			// Jack is replaced by the Jack6 variant; the block at 29.5 s swaps them back.
			Jack.SetActive(false);
			Jack6.SetActive(true);
		}
		if (CurrentTime>17f && CurrentTime < 18f) {
			Jack6.transform.Translate (Vector2.right * 1.5f * Time.deltaTime);	
			Jack6.transform.Translate(Vector2.down * 4.5f * Time.deltaTime);
		}
		if (CurrentTime>17.5f && CurrentTime < 18f) {
			Bucket.SetActive(true);
			Bucket.transform.Translate(Vector2.down * 2f * Time.deltaTime);		
		}
		if (CurrentTime>18f && CurrentTime < 18.7f) {
			Crown.transform.Translate(Vector2.down * 2f * Time.deltaTime);	
			Crown.GetComponent<Animator>().Play("Crownanim");
		}


		if (CurrentTime>18.5f && CurrentTime < 19f) {
			Ball.SetActive(false);
		}
		if (CurrentTime>19f && CurrentTime < 21f) {
			Jill.transform.Translate (Vector2.right * 4f * Time.deltaTime);	
			Jill.transform.Translate(Vector2.down * 3 * Time.deltaTime);
		}


		if (CurrentTime>22f && CurrentTime < 25f) {
			Camera.main.transform.Translate (Vector2.up * 1f * Time.deltaTime);
		}


		if (CurrentTime>29f && CurrentTime < 30.5) {
			Magacian.SetActive(true);
			Camera.main.transform.Translate (Vector2.down * 2f * Time.deltaTime);

		}
		// Positions and Jill's rotation are overwritten on every frame of this window, so both
		// characters stay pinned there. Jack keeps his tilt from 10 s, and the block from 30 s
		// adds about 11 degrees more; both are cleared at 34.5 s.
		if (CurrentTime>29.5f && CurrentTime < 30.5) {

			Jack.SetActive(true);
			Jack6.SetActive(false);
			Jack.transform.position=new Vector3(2.68f, -2.65f, 0);
			Jill.transform.position=new Vector3(4.09f, -3.23f, 0);
			Jill.transform.rotation=Quaternion.Euler(0, 0, 0);
			Jill.GetComponent<Animator>().speed=.5f;
			Jack.GetComponent<Animator>().Play("JackWalking");
			Jill.GetComponent<Animator>().Play("JillWalking");
		}
		if (CurrentTime>30f && CurrentTime < 30.5) {
            Jack.transform.Rotate(0, 0, -22f * Time.deltaTime);
        }
		if (CurrentTime>30.5 && CurrentTime < 31.5) {
			Bird.SetActive(true);
            Jack.transform.Translate(Vector2.left * 1.5f * Time.deltaTime);
            Jack.transform.Translate(Vector2.up * .3f * Time.deltaTime);
		}  
        // From 33 to 33.5 s this block and the one at 33 s both run, so Jack moves 3 units left
        // per second there.
        if (CurrentTime > 31.5 && CurrentTime < 33.5)
        {
            Jack.transform.Translate(Vector2.left * 1.5f * Time.deltaTime);

        }
        if (CurrentTime>32.5 && CurrentTime < 33) {
			Jill.transform.Rotate(0,0, -22 * Time.deltaTime);
		}
		if (CurrentTime>32.5 && CurrentTime < 35f) {
			Jill.transform.Translate (Vector2.left * 2.5f * Time.deltaTime);
			Jill.transform.Translate(Vector2.up * .7f * Time.deltaTime);
		}
		// Added to the block above, this makes Jill rise 1.7 units per second along her own up
		// axis between 33 and 35 s.
		if (CurrentTime>33 && CurrentTime < 35) {
			Jill.transform.Translate(Vector2.up * 1f * Time.deltaTime);
		}
        if (CurrentTime > 33 && CurrentTime < 35)
        {
            Jack.transform.Translate(Vector2.left * 1.5f * Time.deltaTime);
           
        }

        if (CurrentTime>34.5 && CurrentTime < 35) {
            Jack.transform.rotation=Quaternion.Euler(0,0,0);
        }
		if (CurrentTime>32f && CurrentTime < 36) {
			Camera.main.transform.Translate (Vector2.left * 1.3f * Time.deltaTime);
			Camera.main.transform.Translate(Vector2.up * .3f * Time.deltaTime);
		}
		// Making Jack6's collider a trigger stops it colliding physically, while Jill's collider
		// becomes solid; Jack is hidden and Jack62 is shown in his place.
		if (CurrentTime>36.5 && CurrentTime < 36.7f) {
			Jack62.SetActive(true);
			Jack6.GetComponent<CircleCollider2D>().isTrigger = true;
			Jill.GetComponent<CircleCollider2D>().isTrigger = false;
			Jack.SetActive(false);

		}
		if (CurrentTime>35.2f && CurrentTime < 36f) {
			Jack.GetComponent<Animator>().Play ("JackIdle");
		}
		// Over these 3 s, Jack62 moves 6.9 units right and 6 units down while the camera follows
		// at 1 unit per second on each axis.
		if (CurrentTime>36f && CurrentTime < 39f) {
			Jack62.transform.Translate (Vector2.down * 2f * Time.deltaTime);	
			Jack62.transform.Translate(Vector2.right * 2.3f * Time.deltaTime);
			Camera.main.transform.Translate (Vector2.right * 1f * Time.deltaTime);		
			Camera.main.transform.Translate (Vector2.down * 1f * Time.deltaTime);		
		}
		if (CurrentTime>37f && CurrentTime < 38) {
			Jill.GetComponent<Animator>().Play ("JillFalling");
		}
		if (CurrentTime > 38 && CurrentTime < 41f) {
			Jill.transform.Translate (Vector2.right * 2f * Time.deltaTime);	
			Jill.transform.Translate(Vector2.down * 1.5f * Time.deltaTime);
		}
		// Hides the magician that was shown from 29 s.
		if (CurrentTime > 40 && CurrentTime < 41f) {
			Crown2.transform.Translate (Vector2.down * 1f * Time.deltaTime);	
			Magacian.SetActive(false);
		}


		if (CurrentTime>44f && CurrentTime < 46) {
			Camera.main.transform.Translate (Vector2.up * 3.15f * Time.deltaTime);		
			Camera.main.transform.Translate (Vector2.left * 2f * Time.deltaTime);		
		}
		if (CurrentTime > 46 && CurrentTime < 52f) {
			Bird.transform.Translate (Vector2.right * 2.5f * Time.deltaTime);		
			Camera.main.transform.Translate (Vector2.right * 1f * Time.deltaTime);		
		}


		if (CurrentTime > 50 && CurrentTime < 50.3) {
			Jill.GetComponent<Animator>().Play ("JillWalking");
		}


		// Jack is shown again, and both characters are teleported on each frame of this half
		// second.
		if (CurrentTime > 51f && CurrentTime < 51.5) {
			Jack.SetActive(true);
			Jack.transform.position=new Vector3(-1.71f, 0.40f , 0);
			Jill.transform.position=new Vector3(-0.9f, -0.04f , 0);
		}
		if (CurrentTime > 52f && CurrentTime < 54f) {
			Camera.main.transform.Translate (Vector2.down * 0.1f * Time.deltaTime);	
			Camera.main.transform.Translate (Vector2.left * 2f * Time.deltaTime);	
		}
		if (CurrentTime > 52 && CurrentTime < 55) {
			Jack.transform.Translate (Vector2.left * 1.5f * Time.deltaTime);
		}
		// JackWdBucket stands in for Jack; no block touches either object between 55.2 and 55.8 s,
		// so the bucket variant stays visible then.
		if (CurrentTime > 55 && CurrentTime < 55.2f) {
			JackWdBucket.SetActive(true);
			Jack.SetActive(false);
		}	
		if (CurrentTime > 55.8f && CurrentTime < 57.7f) {
			Jack.SetActive(true);
			JackWdBucket.SetActive(false);
			Jack.GetComponent<Animator>().Play ("JackWalking");	
			// A 180 degree turn about Y reverses Jack's local x axis, so Vector2.left now moves
			// him opposite to his unturned left.
			Jack.transform.rotation=Quaternion.Euler(0, 180 , 0);
			Jack.transform.Translate (Vector2.left * .9f * Time.deltaTime);
			Jack.transform.Translate(Vector2.up * .7f * Time.deltaTime);

		} 
		// The windows at 57.7, 57.8 and 58 s overlap; within one frame the position is set here
		// before the rotation below, and from 58 s the bucket variant is replaced by Jack62.
		if (CurrentTime > 57.7f && CurrentTime < 57.9f) {
			JackWdBucket.SetActive(true);
			Jack.SetActive(false);
			JackWdBucket.transform.position=new Vector3(-4.490f, 1.70f , -1.49f);
		}
		if (CurrentTime > 58f && CurrentTime < 58.5) {
			Jill.GetComponent<Animator>().Play ("JillWalking");
			Jill.transform.Translate (Vector2.left * 1f * Time.deltaTime);
		}
		if (CurrentTime > 58.10f && CurrentTime < 58.3f) {
			FullBucket.SetActive(true);
		}
		// Over these 4 s the full bucket moves 12 units right and 4 units down.
		if (CurrentTime > 58.3f && CurrentTime < 62.3f) {
			FullBucket.transform.Translate (Vector2.right * 3f * Time.deltaTime);
			FullBucket.transform.Translate(Vector2.down * 1f * Time.deltaTime);

		}
		if (CurrentTime > 57.80f && CurrentTime < 58.0) {
			JackWdBucket.transform.rotation=Quaternion.Euler(0, 180 , 0);
		}
		// Jack62 is pinned at this position on each frame until 58.5 s, when the move below takes
		// over: 6 units down and 3.5 units right over 2.5 s.
		if (CurrentTime > 58.0 && CurrentTime < 58.5) {
			JackWdBucket.SetActive(false);
			Jack62.SetActive(true);
			Jack.SetActive(false);
			Jack62.transform.position=new Vector3(-3.59f, 1.4f , 0);
		}
		if (CurrentTime > 58.5f && CurrentTime < 61.0f) {
			Jack62.transform.Translate (Vector2.down * 2.4f * Time.deltaTime);	
			Jack62.transform.Translate(Vector2.right * 1.4f * Time.deltaTime);
		}
		if (CurrentTime > 61.0f && CurrentTime < 64.0f) {
			Camera.main.transform.Translate (Vector2.down * 1.5f * Time.deltaTime);
			Camera.main.transform.Translate(Vector2.right * 1.0f * Time.deltaTime);
		}
		if (CurrentTime > 61.0f && CurrentTime < 63.0f) {
			Jill.GetComponent<Animator>().Play ("JillFalling");
			Jill.transform.Translate (Vector2.right * 1.5f * Time.deltaTime);
			Jill.transform.Translate(Vector2.down * 1.5f * Time.deltaTime);
		}
		// This condition has no upper bound, and once time freezes CurrentTime stops changing, so
		// the block reruns every frame. The other panels are hidden so that only the game-over
		// panel shows.
		if (CurrentTime > 63.5) {
			GameOvrPanel.SetActive(true);
			PlayPanel.SetActive(false);
			PausePanel.SetActive (false);
			Time.timeScale=0;
		}


	}
	/// <summary>
	/// WaitForSeconds counts scaled time, so while the scene is paused the firework stays hidden
	/// until play resumes.
	/// </summary>
	IEnumerator ShowFw1() {
		yield return new WaitForSeconds (1);
		FireWork1.SetActive (true);
	}
	IEnumerator ShowFw2() {
		yield return new WaitForSeconds (1);
		FireWork2.SetActive (true);
	}
	public void OnNextButton(){
		// The next scene is chosen by build index.
		int value=Application.loadedLevel;

		Application.LoadLevel (value+1);
	}
	public void OnPauseClicked(){
		PoemAudio.Pause ();
        GameOvrPanel.SetActive(false);
         PausePanel.SetActive (true);
        PlayPanel.SetActive(false);
        // Every call counts, including Escape while already paused, so the ad shows on the 2nd,
        // 4th and later even calls.
        pause_ad_counter++;
        if (pause_ad_counter % 2==0 && pause_ad_counter!=0)
        {
            admobdemo.instance.showInterstitial();
        }
        // A zero time scale halts the timeline, the zoom clock, the wheel and the fireworks, but
        // not the balloon and ship, which use real time.
        Time.timeScale = 0f;
		Debug.Log ("Pause Clicked...");
	}
	public void OnResumeClicked(){
		PoemAudio.Play ();
		Time.timeScale = 1f;
		PlayPanel.SetActive (true);
		GameOvrPanel.SetActive(false);
		PausePanel.SetActive(false);
	}
	public void OnReplay(){
		// Start resets the time scale and panels when the scene reloads.
		Application.LoadLevel("JacknJill");
	}
	public void OnHomeClicked(){
		admobdemo.instance.showInterstitial();
		// The flag is set before the current scene index is reloaded below.
		StaticVariables.isBackPressed=true;
		GameObject childObj = GameObject.Find("bundleJacknJill(Clone)");
		// The time scale is global, so it is restored before the reload.
		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevel);

	}
}
