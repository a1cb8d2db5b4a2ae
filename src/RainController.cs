/*
 * Runs a timed scene from elapsed play time. Each frame, Update adds the frame time to a running
 * total offset by 1.5 seconds and compares the result against fixed time windows. Those windows
 * make the camera flicker, switch on the rain, play the bug animations and move the bugs, and
 * finally show the game-over panel. The pause, resume, replay, next and home handlers swap panels
 * and set Time.timeScale; a scale of 0 zeroes Time.deltaTime, which also freezes the timeline.
 */
using UnityEngine;
using UnityEngine.UI;
using GUIAnimator;

public class RainController : MonoBehaviour {
    /// <summary>
    /// Counts pause presses; an interstitial shows on every second press (2, 4, 6, ...).
    /// </summary>
    private int pause_ad_counter;

    private float TotalTime;
    /// <summary>
    /// Shifts every threshold 1.5 seconds earlier in real play, so the 7.0 window opens after 5.5
    /// seconds.
    /// </summary>
    private float timeDiffrence=1.5f;
    public float CurrentTime;

    public GameObject PlayPanel;
    public GameObject PausePanel;
    public GameObject GameOvrPanel;

    public AudioSource PoemAudio;

    public GameObject RainObject;
    public GameObject RainObject2;
    public GameObject RainObject3;
    public GameObject RainObject4;

    public GameObject Bugs;
    public GameObject Ball;


    // Use this for initialization
    void Start () 
    {
        Time.timeScale = 1;
        PlayPanel.SetActive(true);
        PausePanel.SetActive(false);
        GameOvrPanel.SetActive(false);
    }

    // Update is called once per frame
    void Update () 
    {
        if (Input.GetKeyDown (KeyCode.Escape)) 
        {
            // Escape does nothing while the game-over panel is shown.
            if (!GameOvrPanel.activeSelf) 
            {
                OnPauseClicked ();
            }
        }

        TotalTime += Time.deltaTime;
        CurrentTime = TotalTime + timeDiffrence;

        if (CurrentTime > 7.0f) 
        {
            // A culling mask of 0 renders no layers and -1 renders all, so the screen blanks for
            // 0.1 seconds and is then restored.
            if (CurrentTime < 7.1f)
                Camera.main.cullingMask = 0;
            if (CurrentTime > 7.1f && CurrentTime < 7.2)
                Camera.main.cullingMask = -1;
            
        }

        if (CurrentTime > 8.2f) 
        {
            if (CurrentTime < 8.3f)
                Camera.main.cullingMask = 0;
            if (CurrentTime > 8.3f && CurrentTime < 8.4f)
                Camera.main.cullingMask = -1;

        }

        // Every window is open at both ends, so a frame landing exactly on a boundary such as 17.0
        // matches neither window.
        if (CurrentTime > 11.0f && CurrentTime < 17.0f) 
        {
            RainObject.SetActive (true);
            RainObject2.SetActive (true);
            RainObject3.SetActive (true);
            RainObject4.SetActive (true);
        }

        if (CurrentTime > 17.0f && CurrentTime < 19.0f) 
        {
            Bugs.GetComponent<Animator> ().Play ("BugsRunning");
        }

        if (CurrentTime > 19.0f && CurrentTime < 21.0f) 
        {
            Ball.SetActive (true);
            Bugs.GetComponent<Animator> ().Play ("BugsTurning");
            // Over the two-second window this moves the bugs about 2 units up and 0.6 units right.
            Bugs.transform.Translate(Vector2.up * 1 * Time.deltaTime);
            Bugs.transform.Translate(Vector2.right * 0.3f * Time.deltaTime);
        }

        if (CurrentTime > 21.0f && CurrentTime < 22.0f) 
        {
            Bugs.GetComponent<Animator> ().Play ("BugsTurning");
        }

        if (CurrentTime > 22.0f && CurrentTime < 23.0f) 
        {
            Bugs.GetComponent<Animator> ().Play ("BugsSitting");
        }

        if (CurrentTime > 57.0f) 
        {
            // Once the scale is 0, TotalTime stops growing, so this branch keeps running on each
            // later frame.
            Time.timeScale = 0;
            PlayPanel.SetActive(false);
            GameOvrPanel.SetActive(true);
        }

    }

    public void OnNextButton()
    {
       
        int CurrentLev = Application.loadedLevel;
        // Loads the scene whose build index follows the current one.
        Application.LoadLevel(CurrentLev + 1);
    }
    public void OnPauseClicked()
    {
        PoemAudio.Pause();
        GameOvrPanel.SetActive (false);
        PausePanel.SetActive (true);
        PlayPanel.SetActive (false);
        pause_ad_counter++;
        if (pause_ad_counter % 2 == 0 && pause_ad_counter != 0)
        {
            admobdemo.instance.showInterstitial();
        }
        Time.timeScale = 0;
        Debug.Log ("Pause Clicked...");
    }

    public void OnResumeClicked()
    {
        Time.timeScale = 1;
        PlayPanel.SetActive (true);
        GameOvrPanel.SetActive (false);
        PausePanel.SetActive (false);
        PoemAudio.Play ();
    }

    

    public void OnReplay()
    {
        
        Application.LoadLevel ("RainRain");
    }

    public void OnHomeClicked()
    {
        admobdemo.instance.showInterstitial();
		// The scale is reset before the reload so the next scene does not start frozen.
		Time.timeScale = 1;
        GameObject bundle = GameObject.Find("bundleRain(Clone)");
		StaticVariables.isBackPressed = true;
        Application.LoadLevel(Application.loadedLevel);
    }
}
