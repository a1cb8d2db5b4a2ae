/*
 * Plays a fixed, timed animation of the spider, bee, sun and rain, with pause, resume and
 * scene-change handlers. Each frame, Update adds scaled frame time to a clock offset by 1.5 s. It
 * then runs every block whose open window contains the result, so an object moves by its speed
 * times the part of the window that the clock spends inside. The handlers switch the three panels
 * and Time.timeScale; a zero time scale makes Time.deltaTime zero, which halts both the clock and
 * all movement. Past 49 s the game-over panel appears and time stays frozen.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ItsyBtsyController : MonoBehaviour {

    /// <summary>
    /// Sum of scaled frame times since the scene started; it stops growing whenever Time.timeScale
    /// is zero.
    /// </summary>
    private float TotalTime;
    /// <summary>
    /// Timeline position that every window below is tested against, equal to TotalTime plus
    /// timeDiffrence.
    /// </summary>
    public float CurrentTime;

    /// <summary>
    /// Starts the timeline 1.5 s in, so a window that ends before 1.5 never runs and the first
    /// window runs only for its later part.
    /// </summary>
    private float timeDiffrence=1.5f;
    public GameObject Spider;
    public GameObject SunShine;
    public GameObject Bee;
    public GameObject Rain;
    public AudioSource PoemAudio;
    public GameObject PlayPanel;
    public GameObject PausePanel;
    public GameObject GameOvrPanel;
    /// <summary>
    /// Counts pause calls so that an interstitial shows only on every second pause.
    /// </summary>
    private int pause_ad_counter;
	// Use this for initialization
	void Start () {
		// Time.timeScale is global and survives a scene load, so a zero left by a pause or game
		// over is undone here.
		Time.timeScale = 1f;
		PlayPanel.SetActive (true);
		PausePanel.SetActive (false);
		GameOvrPanel.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
        // Escape pauses only while the game-over panel is hidden; once the scene has ended, Escape
        // does nothing here.
        if (Input.GetKeyDown(KeyCode.Escape) && !GameOvrPanel.activeSelf)
        {
            OnPauseClicked();
        }



        TotalTime += Time.deltaTime;
		CurrentTime = TotalTime+timeDiffrence;


		// CurrentTime is already about 1.5 on the first frame, so the camera moves for only about
		// 1.5 s of this window: 1.5 × 9.2 ≈ 13.8 units down.
		if (CurrentTime > 0f && CurrentTime < 3f) {
			Camera.main.transform.Translate (Vector2.down * 9.2f * Time.deltaTime);		
		}

		// Translate defaults to the object's own axes, so up here follows the spider's current
		// rotation.
		if (CurrentTime > 2f && CurrentTime < 8f) {
			Spider.transform.Translate (Vector2.up * 0.5f * Time.deltaTime);		
		}
		// The 0.1 s window holds only a few frames, and Play is requested on each of them.
		if (CurrentTime > 9f && CurrentTime < 9.1f) {
			Spider.GetComponent<Animator>().Play("SpiderFalling");
		}
		if (CurrentTime > 9.3f && CurrentTime < 12f) {
			Spider.transform.Translate (Vector2.down * 1.5f * Time.deltaTime);		
		}
		if (CurrentTime > 11.5f && CurrentTime < 12f) {
			Spider.GetComponent<Animator>().Play("SpiderStandLeft");
		}

		if (CurrentTime > 15f && CurrentTime < 16.5f) {
			// Alpha changes by 1 per second in both directions, so over 1.5 s the sun fades in as
			// the rain fades out.
			SunShine.GetComponent<SpriteRenderer>().color+=new Color(0, 0, 0, 1f*Time.deltaTime);
			Rain.GetComponent<SpriteRenderer>().color-=new Color(0, 0, 0, 1*Time.deltaTime);
		}
		if (CurrentTime > 19f && CurrentTime < 20.5f) {
			SunShine.GetComponent<SpriteRenderer>().color-=new Color(0, 0, 0, 1*Time.deltaTime);		
		}

		if (CurrentTime > 20f && CurrentTime < 22f) {
			// The rotation is set before moving, so the local up and left that Translate uses
			// point along the tilted bee rather than the world axes.
			Bee.transform.rotation=Quaternion.Euler(-4.9f, 180, 82);
			Bee.transform.Translate (Vector2.up * 4.3f * Time.deltaTime);	
			Bee.transform.Translate (Vector2.left * 4f * Time.deltaTime);	
		}
		if (CurrentTime > 19.5f && CurrentTime < 22.5f) {
			Spider.GetComponent<Animator>().Play("SpiderWalkingUp");
			Spider.transform.Translate (Vector2.up * 1.5f * Time.deltaTime);		
		}
		if (CurrentTime > 22f && CurrentTime < 23f) {
			Spider.GetComponent<Animator>().Play("SpiderWatchingRight");
		}
		if (CurrentTime > 23f && CurrentTime < 27f) {
			Spider.GetComponent<Animator>().Play("SpiderWalkingUp");
			Spider.transform.Translate (Vector2.down * 1.5f * Time.deltaTime);							
		}
		if (CurrentTime > 24f && CurrentTime < 27f) {	
			// Clearing the rotation makes this flight follow the bee's unrotated axes.
			Bee.transform.rotation=Quaternion.Euler(0, 0, 0);
			Bee.transform.Translate (Vector2.up * 2.5f * Time.deltaTime);	
			Bee.transform.Translate (Vector2.left * 3.2f * Time.deltaTime);				
		}

		if (CurrentTime > 30f && CurrentTime < 33f) {		
			Spider.transform.Translate (Vector2.up * 1.3f * Time.deltaTime);		
		}

		if (CurrentTime > 34.5f && CurrentTime < 35f) {
			// Restores the rain sprite to opaque white, undoing the fade at 15 s so that it can
			// fade again after 42.5 s.
			Rain.GetComponent<SpriteRenderer>().color=new Color (1f, 1f, 1f, 1f);		
		}
		if (CurrentTime > 37f && CurrentTime < 37.1f) {
			Spider.GetComponent<Animator>().Play("SpiderFalling");
		}
		if (CurrentTime > 37f && CurrentTime < 40f) {
			Spider.transform.Translate (Vector2.down * 1f * Time.deltaTime);		
		}
		if (CurrentTime > 39.5f && CurrentTime < 40.5f) {
			Spider.GetComponent<Animator>().Play("SpiderWatchingRight");
		}
		if (CurrentTime > 39f && CurrentTime < 40f) {
			SunShine.GetComponent<SpriteRenderer>().color+=new Color(0, 0, 0, 1*Time.deltaTime);
		}
		if (CurrentTime > 42.5f && CurrentTime < 43.5f) {
			Rain.GetComponent<SpriteRenderer>().color-=new Color(0, 0, 0, 1*Time.deltaTime);
		}
		if (CurrentTime > 40f && CurrentTime < 43f) {
			Bee.transform.rotation=Quaternion.Euler(-4.9f, 180, 82);
			Bee.transform.Translate (Vector2.up * 3.5f * Time.deltaTime);	
			Bee.transform.Translate (Vector2.left * 3.5f*Time.deltaTime);	
		}
		if (CurrentTime > 45f && CurrentTime < 47f) {
			Spider.GetComponent<Animator>().Play("SpiderWalkingUp");
			Spider.transform.Translate (Vector2.up * 1f * Time.deltaTime);		
		}
		// This condition has no upper bound, and it stays true after time freezes because a zero
		// deltaTime keeps CurrentTime where it is, so this block runs on every later frame.
		if (CurrentTime > 49f ) {
			GameOvrPanel.SetActive(true);
			Time.timeScale=0;
		}
	}

	public void OnNextButton(){
		// Moves on to the next scene by build index.
		int value=Application.loadedLevel;
		Application.LoadLevel (value+1);
	}

	public void OnPauseClicked(){
		PoemAudio.Pause ();
        GameOvrPanel.SetActive(false);
         PausePanel.SetActive (true);
        PlayPanel.SetActive(false);
         pause_ad_counter++;
        // The counter rises on every call, including Escape presses while already paused, so the
        // ad shows on the 2nd, 4th, 6th call and so on.
        if (pause_ad_counter % 2==0 && pause_ad_counter!=0)
        {
            admobdemo.instance.showInterstitial();
        }
        // A zero time scale stops the timeline because Update advances only by Time.deltaTime.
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
		// Reloading by name rebuilds the scene, and Start then resets the time scale and panels.
		Application.LoadLevel("ItsyBitsy");
	}
	public void OnHomeClicked(){
		admobdemo.instance.showInterstitial();
		// The time scale is global, so it is restored before the reload starts.
		Time.timeScale = 1f;
		GameObject childObj = GameObject.Find("bundleItsybitsy(Clone)");
		StaticVariables.isBackPressed=true;
		// Reloads the current scene index, with StaticVariables.isBackPressed already set.
		Application.LoadLevel (Application.loadedLevel);
	}
}
