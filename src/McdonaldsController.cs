/*
 * Plays a scripted farm scene by accumulating scaled frame time into a clock and, each frame,
 * checking a series of time windows that move, show, hide or animate scene objects and pan or zoom
 * the main camera. Each window's actions repeat on every frame that falls inside it, so a window
 * either applies a per-frame motion or keeps setting the same fixed state. Pause, resume, replay,
 * home and next handlers are wired to the UI panels and stop or restart the clock through
 * Time.timeScale. After 103 seconds on the clock the game-over panel is shown and time is frozen.
 */
using UnityEngine;
using UnityEngine.UI;

public class McdonaldsController : MonoBehaviour {
	/// <summary>
	/// Counts pause presses across the scene's lifetime and is never reset, so the interstitial
	/// cadence carries over between pauses.
	/// </summary>
	int pause_ad_counter;
    float TotalTime;
    /// <summary>
    /// Scene clock that every window in Update is tested against; it runs timeDiffrence ahead of
    /// TotalTime.
    /// </summary>
    public float CurrentTime;
    public AudioSource PoemAudio;


    public GameObject PlayPanel;
    public GameObject PausePanel;
    public GameObject GameOvrPanel;
    public GameObject WindMill;
    public GameObject Farmer;
    public GameObject Cow1;
    public GameObject Cow2;
    public GameObject Cow3;
    public GameObject FarmSowing;
    public GameObject Drum1;
    public GameObject MovingTrackter;
    public GameObject YellowGrass;
    public GameObject WhiteDuck;
    public GameObject Sheep;
    public GameObject Sheep1;
    public GameObject Sheep2;
    public GameObject GreenGrass;
    public GameObject GrainParticles;

    /// <summary>
    /// Elapsed-time accumulators for the three zoom windows, each growing only while its own window
    /// is active and never reset.
    /// </summary>
    float t1=0f;
    float t2=0f;
    float t3=0f;

    /// <summary>
    /// Offset added to the raw clock, so the first frame already reads 1.5 s.
    /// </summary>
    float timeDiffrence = 1.5f;
    /// <summary>
    /// Divisor that turns the zoom accumulators into a 0–1 progress value for SmoothStep.
    /// </summary>
    float Speed = 25f;


    // Use this for initialization
    void Start () {
        // Time.timeScale persists across scene loads, so a replay or home load made while paused
        // or after game over would otherwise start frozen.
        Time.timeScale = 1;
        PlayPanel.SetActive(true);
        PausePanel.SetActive(false);
        GameOvrPanel.SetActive(false);

        Cow1.GetComponent<Animator>().Play("CowIdle");
        Cow2.GetComponent<Animator>().Play("CowIdle");
        Cow3.GetComponent<Animator>().Play("CowIdle");
        WhiteDuck.GetComponent<Animator>().Play("DuckIdle");
        Sheep.GetComponent<Animator>().Play("SheepIdle");
        Sheep1.GetComponent<Animator>().Play("SheepIdle");
        Sheep2.GetComponent<Animator>().Play("SheepIdle");
    }

	// Update is called once per frame
	void Update () {

        // Escape pauses only before game over, so the game-over panel cannot be swapped for the
        // pause panel.
        if (Input.GetKeyDown(KeyCode.Escape) && !GameOvrPanel.activeSelf)
        {
            OnPauseClicked();
        }

        // Time.deltaTime is scaled, so while timeScale is 0 the clock stops and every window below
        // stays put.
        TotalTime = TotalTime + Time.deltaTime;
        CurrentTime = TotalTime + timeDiffrence;

        WindMill.transform.Rotate(0, 0, 50 * Time.deltaTime);

        // Windows use strict bounds, so a frame landing exactly on a boundary value runs neither
        // neighbouring window.
        if (CurrentTime > 10 && CurrentTime < 15)
        {
            Farmer.transform.Translate(Vector2.left * 1 * Time.deltaTime);
        }

        // A 0.2 s window that restarts the idle clip on each frame inside it.
        if (CurrentTime > 15 && CurrentTime < 15.2f)
        {
            Farmer.GetComponent<Animator>().Play("FarmerIdle");
        }

        if (CurrentTime > 12 && CurrentTime < 15)
        {
             t1 = t1 + Time.deltaTime;
            // The inner SmoothStep maps t1/25 from 0.8 up to 12 and the outer one clamps that to
            // 0–1, so at t1 = 0 the factor is 0.8² × 1.4 = 0.896 and the size jumps to 7 − 4 ×
            // 0.896 ≈ 3.42; it reaches 3 once t1/25 ≈ 0.078, about 1.95 s in, then holds.
            Camera.main.orthographicSize = Mathf.SmoothStep(7, 3, Mathf.SmoothStep(0.8f, 12, t1 / Speed));

            Camera.main.transform.Translate(Vector2.up * 1 * Time.deltaTime);
            Camera.main.transform.Translate(Vector2.right * 1.7f * Time.deltaTime);
        }

        if (CurrentTime > 14.5f && CurrentTime < 15)
        {
            FarmSowing.SetActive(true);
            Drum1.SetActive(true);
            YellowGrass.SetActive(true);
        }

        // Resets the camera after the zoom and pan above; it runs every frame in the window,
        // overriding any earlier movement.
        if (CurrentTime > 18 && CurrentTime < 20)
          {
            Farmer.SetActive(false);
            Camera.main.transform.position = new Vector3(-3.57f, -1.7f, -10);
            Camera.main.orthographicSize = 5;
        }

        if (CurrentTime > 22 && CurrentTime < 24)
        {
            Cow1.GetComponent<Animator>().Play("CowHeadWave");
            Cow2.GetComponent<Animator>().Play("CowHeadWave");
            Cow3.GetComponent<Animator>().Play("CowHeadWave");
        }

        if (CurrentTime > 24 && CurrentTime < 25)
        {
            Cow1.GetComponent<Animator>().Play("CowMoveHere");
            Cow2.GetComponent<Animator>().Play("CowMoveHere");
            Cow3.GetComponent<Animator>().Play("CowMoveHere");
        }

        if (CurrentTime > 25 && CurrentTime < 26)
        {
            Cow1.GetComponent<Animator>().Play("CowMoveThere");
            Cow2.GetComponent<Animator>().Play("CowMoveThere");
            Cow3.GetComponent<Animator>().Play("CowMoveThere");
        }

        if (CurrentTime > 26 && CurrentTime < 27)
        {
            Cow1.GetComponent<Animator>().Play("CowIdle");
            Cow2.GetComponent<Animator>().Play("CowMoveHere");
            Cow3.GetComponent<Animator>().Play("CowIdle");
        }

        if (CurrentTime > 27 && CurrentTime < 28)
        {
            Cow2.GetComponent<Animator>().Play("CowIdle");
            Cow3.GetComponent<Animator>().Play("CowMoveThere");
        }

        if (CurrentTime > 28 && CurrentTime < 30)
        {
            Cow1.GetComponent<Animator>().Play("CowHeadWave");
            Cow2.GetComponent<Animator>().Play("CowHeadWave");
            Cow3.GetComponent<Animator>().Play("CowHeadWave");
        }

        // One-time repositioning for the second part of the scene, applied on each frame in this
        // 0.3 s window.
        if (CurrentTime > 35 && CurrentTime < 35.3f)
        {
            YellowGrass.SetActive(false);
            Camera.main.transform.position = new Vector3(24.2f, -1.1f, -10);

            Drum1.transform.position = new Vector3(4.48f, 2.74f, 0.07f);
            FarmSowing.transform.position = new Vector3(3.38f, 4.03f, 0.07f);
            FarmSowing.transform.rotation = Quaternion.Euler(0, 180, 0);
        }

        // Starts at 35 s, together with the reposition above.
        if (CurrentTime > 35 && CurrentTime < 49)
        {
            MovingTrackter.transform.Translate(Vector2.left * 1 * Time.deltaTime);

        }

        if(CurrentTime > 48 && CurrentTime < 49)
        {
            Camera.main.orthographicSize = 7;
            Camera.main.transform.position = new Vector3(0, 0, -10);
        }

       
                  // Same zoom curve as the first, starting again near 3.42 and settling at 3,
                  // driven by its own accumulator t2.
                  if (CurrentTime > 53 && CurrentTime < 57)
        {
            t2 = t2 + Time.deltaTime;
            Camera.main.orthographicSize = Mathf.SmoothStep(7, 3, Mathf.SmoothStep(0.8f, 12, t2 / Speed));

        }

        if (CurrentTime > 53 && CurrentTime < 56)
        {
            GrainParticles.SetActive(true);
            Camera.main.transform.Translate(Vector2.up * 1 * Time.deltaTime);
            Camera.main.transform.Translate(Vector2.right * 2 * Time.deltaTime);

        }

        if (CurrentTime > 60 && CurrentTime < 62)
        {
            WhiteDuck.GetComponent<Animator>().Play("WhiteDuck");
            WhiteDuck.transform.Translate(Vector2.right * 1 * Time.deltaTime);
        }

        // Turns the duck around after its rightward walk, so the next Translate, which is in local
        // space, carries it back the other way.
        if(CurrentTime > 62 && CurrentTime < 62.2f)
        {
            WhiteDuck.transform.rotation = Quaternion.Euler(0, 180, 0);
        }

        if (CurrentTime > 63 && CurrentTime < 64)
        {
            WhiteDuck.transform.Translate(Vector2.right * 0.5f *Time.deltaTime);
        }



        if (CurrentTime > 65 && CurrentTime < 65.3f)
        {
            Farmer.SetActive(false);
        }

        if(CurrentTime > 65 && CurrentTime < 65.5f)
        {
            FarmSowing.transform.position = new Vector3(-2.77f, 3.65f, 0f);
            FarmSowing.transform.localScale = new Vector3(.57f, .57f, .57f);
            FarmSowing.transform.rotation = Quaternion.Euler(0, 0, 0);

            Drum1.transform.position = new Vector3(-3.4f, 2.8f, 0);
            Drum1.transform.localScale = new Vector3(.35f, .35f, .35f);
        }

        // Resets the tractor's rotation and position before its second drive, which begins at 64
        // s.
        if(CurrentTime > 62 && CurrentTime < 62.3f)
        {
            MovingTrackter.transform.rotation = Quaternion.Euler(0, 0, 0);
            MovingTrackter.transform.position = new Vector3(30.6f, -5.01f, -4.56f);
        }

        // Overlaps the 79–80 window, where the tractor is hidden.
        if (CurrentTime > 64 && CurrentTime < 79.5f)
        {
            MovingTrackter.transform.Translate(Vector2.left * 1 * Time.deltaTime);

        }

        if (CurrentTime > 65 && CurrentTime < 65.2f)
        {
            Camera.main.orthographicSize = 5;
            Camera.main.transform.position = new Vector3(24.2f, -1.1f, -10);
        }

        // Returns the camera to the default view, size 7 at the origin, that the later zoom starts
        // from.
        if (CurrentTime > 79 && CurrentTime < 80)
        {
            {
                MovingTrackter.SetActive(false);
                GreenGrass.SetActive(true);
                Camera.main.orthographicSize = 7;
                Camera.main.transform.position = new Vector3(0, 0, -10);
            }
        }

        // Uses a 3.5 target, so the size jumps to about 7 − 3.5 × 0.896 ≈ 3.86 and settles at 3.5.
        if (CurrentTime > 85 && CurrentTime < 89)
        {
            t3 = t3 + Time.deltaTime;
            Camera.main.orthographicSize = Mathf.SmoothStep(7, 3.5f, Mathf.SmoothStep(0.8f, 12, t3 / Speed));

        }

        if (CurrentTime > 81.5 && CurrentTime < 82)
        {
            GrainParticles.SetActive(false);

        }
        if (CurrentTime > 86 && CurrentTime < 89)
        {
            Camera.main.transform.Translate(Vector2.left * 1.5f * Time.deltaTime);
            Camera.main.transform.Translate(Vector2.up * 1 * Time.deltaTime);
        }



        if (CurrentTime > 93 && CurrentTime < 94)
        {
            Sheep1.GetComponent<Animator>().Play("SheepBann");
        }

        if (CurrentTime > 94 && CurrentTime < 95)
        {
            Sheep1.GetComponent<Animator>().Play("SheepIdle");
            Sheep2.GetComponent<Animator>().Play("SheepBann");
        }

        if (CurrentTime > 95 && CurrentTime < 96)
        {
            Sheep.GetComponent<Animator>().Play("SheepBann");
            Sheep2.GetComponent<Animator>().Play("SheepBann");
            Sheep1.GetComponent<Animator>().Play("SheepBann");
        }

        if (CurrentTime > 97 && CurrentTime < 97.5f)
        {
            Camera.main.orthographicSize = 7;
            Camera.main.transform.position = new Vector3(0, 0, -10);
        }

        // Keeps setting the panel and a zero time scale on every later frame; only OnResumeClicked
        // or a scene load changes that.
        if (CurrentTime > 103)
        {
            GameOvrPanel.SetActive(true);
            Time.timeScale = 0;
        }

    }

    public void OnNextButton()
    {
        // Loads the scene whose build index follows the current one.
        int i = Application.loadedLevel;
        Application.LoadLevel(i + 1);
    }

    public void OnPauseClicked()
    {
        PoemAudio.Pause();
        GameOvrPanel.SetActive(false);
        PausePanel.SetActive(true);
        PlayPanel.SetActive(false);
        // With a zero time scale Update keeps running but deltaTime is 0, so the timeline and the
        // windmill stop.
        Time.timeScale = 0;
        pause_ad_counter++;
        // The counter is incremented first, so the interstitial is shown on the 2nd, 4th, 6th…
        // pause.
        if (pause_ad_counter % 2 == 0 && pause_ad_counter != 0)
        {
            admobdemo.instance.showInterstitial();
        }
        Debug.Log("Pause Clicked...");
    }

    public void OnResumeClicked()
    {
        // Restarts the audio and time together, so the poem stays aligned with the clock that was
        // frozen at the same moment.
        PoemAudio.Play();
        Time.timeScale = 1;
        PlayPanel.SetActive(true);
        GameOvrPanel.SetActive(false);
        PausePanel.SetActive(false);
    }

    public void OnReplay()
    {
        // Reloads by scene name; Start then resets the time scale, panels and idle clips.
        Application.LoadLevel("Mcdonald");

    }

    public void OnHomeClicked()
    {
        // Shows the interstitial on every return home, unlike the pause path, which shows it only
        // on even-numbered pauses.
        admobdemo.instance.showInterstitial();

        Application.LoadLevel("PoemsSelectionScene");
    }
}
