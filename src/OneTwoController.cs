/*
 * Drives a timed scene: every frame Update advances a clock and runs a chain of independent time
 * windows that move and zoom the main camera, move the fairy, swap which numbered object is
 * visible and start animations, until after 53 it shows the end panel and freezes time. The clock
 * sums Time.deltaTime, so setting Time.timeScale to 0 in the pause handler or at the end stops the
 * whole sequence, and resuming continues it from the same point. Three flowers sway continuously
 * from Time.time. The button handlers pause, resume, reload or change scenes, and some of them
 * show an interstitial ad.
 */
using UnityEngine;
using System.Collections;

public class OneTwoController : MonoBehaviour {

    /// <summary>
    /// Counts pauses since this scene loaded; OnPauseClicked shows an ad when the count is even.
    /// </summary>
    private int pause_ad_counter;

    /// <summary>
    /// Offset added to the elapsed time, so the timeline starts 1.5 s in: the first window at
    /// CurrentTime 3 begins 1.5 s after load.
    /// </summary>
    float timeDiffrence=1.5f;
    public GameObject Flower;
    public GameObject Sticks;
    public GameObject PlayPanel;
    public GameObject PausePanel;
    public GameObject GameOvrPanel;
    /// <summary>
    /// Scaled seconds since the component started; it stops growing while Time.timeScale is 0.
    /// </summary>
    float TotalTime;
    /// <summary>
    /// Recomputed every frame from TotalTime, so a value set in the Inspector does not last.
    /// </summary>
    public float CurrentTime;
    float speed =25f;
    /// <summary>
    /// Full sway range in degrees; Start builds the two end rotations at +angle/2 and -angle/2
    /// around the z axis.
    /// </summary>
    public float angle = 4f;
    public float Speed = 5.1f;
    private Quaternion localRotation ;
    /// <summary>
    /// Zoom timers, one per window; each grows only inside its own window and is never reset, so
    /// each zoom runs once per scene load.
    /// </summary>
    float t1,t3, t2,t4,t5,t6,t7;
    Quaternion qStart,qEnd;
    public GameObject FullFairy, OneObj, TwoObj , ThreeObj , FourObj , fiveObj,SixObj,sevenObj,Eitobj,NineObj ,TenObj;
    public GameObject FatHen,FairyHand ,Door;
    public GameObject RoofFlower, TreeFlower;
    public AudioSource PoemAudio;
    public GameObject FreedemBird;
    public ParticleSystem StarParticles;
    public GameObject Ballon;
    public GameObject FlyingBird;
	// Use this for initialization
	void Start () {
        // Pausing and the end panel both leave timeScale at 0, and that global value carries over
        // scene loads, so a reloaded scene would otherwise stay frozen.
        Time.timeScale = 1;
        PlayPanel.SetActive(true);
        PausePanel.SetActive(false);
        GameOvrPanel.SetActive(false);
		qStart =Quaternion.AngleAxis(angle/2f, Vector3.forward);
		qEnd =Quaternion.AngleAxis(-angle/2f, Vector3.forward);
        Door.GetComponent<Animator>().Play("DoorIdle");
        StarParticles.GetComponent<Renderer>().sortingLayerName = "front";
	}
	// Update is called once per frame
	void Update () {
        
        // Escape acts as pause, except once the end panel is up, so the pause panel never replaces
        // the end state.
        if (Input.GetKeyDown(KeyCode.Escape) && !GameOvrPanel.activeSelf)
        {
            OnPauseClicked();
        }
        // The sine term plus one runs from 0 to 2, so dividing by 6 limits the blend to 0..1/3:
        // with angle 4 the flower swings between +2° and about +0.67°, and the roof flower's /10
        // keeps it between +2° and +1.2°.
        Flower.transform.rotation=Quaternion.Lerp(qStart,qEnd,((Mathf.Sin(Time.time*Speed + Mathf.PI / 2f))+1) /6f );
        RoofFlower.transform.rotation = Quaternion.Lerp(qStart, qEnd, ((Mathf.Sin(Time.time * Speed + Mathf.PI / 2f)) + 1) / 10f);
        TreeFlower.transform.rotation = Quaternion.Lerp(qStart, qEnd, ((Mathf.Sin(Time.time * Speed + Mathf.PI / 2f)) + 1) / 6f);
        // Because deltaTime is scaled, this clock, and so the whole sequence, stops while
        // timeScale is 0.
        TotalTime += Time.deltaTime;
        CurrentTime = TotalTime+timeDiffrence;

       // Each window is tested on its own with strict bounds, so several can act on the same
       // frame, and a frame landing exactly on a boundary runs neither side.
       if(CurrentTime>3 && CurrentTime<6.5f )
        {
            // Pans 7.2 units right and 1.3 units down per second for 3.5 s, about 25.2 and 4.55
            // units in total.
            Camera.main.transform.Translate(Vector2.right * 7.2f * Time.deltaTime);
            Camera.main.transform.Translate(Vector2.down * 1.3f * Time.deltaTime);
        }
       if(CurrentTime>6.5f && CurrentTime<10)
       {
           FullFairy.GetComponent<Animator>().Play("FairyFlying");
           FullFairy.transform.Translate(Vector2.left * 6 * Time.deltaTime);
           FullFairy.transform.Translate(Vector2.up * 1.8f * Time.deltaTime);
       }
       if(CurrentTime>8 && CurrentTime<10)
       {
           // From 8 to 10 the camera is pinned to the fairy's x and y while the fairy flies,
           // keeping the camera's own z.
           Camera.main.transform.position = new Vector3(FullFairy.transform.position.x, FullFairy.transform.position.y, Camera.main.transform.position.z);
       }
        if(CurrentTime>10f && CurrentTime<12)
        {
           
        
           t1 = t1 + Time.deltaTime;
           // Mathf.SmoothStep clamps its last argument to 0..1. The inner call starts at 0.5, so
           // on the first frame the size already drops from 7 to 6.25. After the 2 s window, t1/25
           // = 0.08 gives an inner value near 0.71 and a size near 5.81.
           Camera.main.orthographicSize = Mathf.SmoothStep(7, 5.5f, Mathf.SmoothStep(0.5f, 12, t1 / speed));
        }
     
       if(CurrentTime>11 && CurrentTime<13)
       {
           FairyHand.SetActive(false);
           FullFairy.GetComponent<Animator>().Play("FairyBuckle");
           OneObj.SetActive(true);
       }
       if(CurrentTime >13 && CurrentTime<14)
       {
          
           t2 = t2 + Time.deltaTime;
           Camera.main.orthographicSize = Mathf.SmoothStep(5.5f, 7, Mathf.SmoothStep(0.5f, 12, t2 / speed));
           // Shrinks the number-one object by 0.5 per second on every axis during this 1 s window.
           OneObj.transform.localScale -= new Vector3(0.5f, 0.5f, 0.5f) * Time.deltaTime;
          TwoObj.SetActive(true);
       }
       if(CurrentTime>14 && CurrentTime<15)
       {
           OneObj.SetActive(false);
           t3 = t3 + Time.deltaTime;
           Camera.main.orthographicSize = Mathf.SmoothStep(5.5f, 7, Mathf.SmoothStep(0.9f, 12, t3 / speed));
           // These positions and rotations are absolute and are applied again on every frame of
           // the window, so the fairy and the camera cut to a new shot rather than moving.
           FullFairy.transform.position = new Vector3(-8.1f, -4.28f, 3.21f);
           FullFairy.transform.rotation = Quaternion.Euler(5.29f, 211.9f, -8.5f);
           Camera.main.transform.position = new Vector3(FullFairy.transform.position.x + 8.5f, Camera.main.transform.position.y, Camera.main.transform.position.z);
         
           TwoObj.SetActive(false);
          ThreeObj.SetActive(true);
       }
       if(CurrentTime>15 && CurrentTime<16)
       {
         ThreeObj.SetActive(false);

          FourObj.SetActive(true);
          Door.GetComponent<Animator>().Play("DoorAnim");
          Sticks.SetActive(true);
          Sticks.GetComponent<Animator>().Play("SticksIdle");
         
       }
       if(CurrentTime>16 && CurrentTime<17)
       {
          
           Sticks.transform.Translate(Vector2.up * 2 * Time.deltaTime);
           FullFairy.transform.position = new Vector3(1.1f, -5.78f, 3.3f);
           FullFairy.transform.rotation = Quaternion.Euler(0, 189, 0);
           Camera.main.transform.position = new Vector3(FullFairy.transform.position.x + 5, Camera.main.transform.position.y, Camera.main.transform.position.z);
           FourObj.SetActive(false);
           fiveObj.SetActive(true);
       }
       if(CurrentTime>17 && CurrentTime<18)
       {
           Sticks.transform.Translate(Vector2.up * 2 * Time.deltaTime);
           fiveObj.SetActive(false);
           SixObj.SetActive(true);
       }
       // Sticks rise 2 units/s for 2 s (4 units) from 16 to 18, then drop 4 units/s for 0.4 s (1.6
       // units), ending about 2.4 units above where they started.
       if(CurrentTime>18 && CurrentTime<18.4f)
       {
           Sticks.transform.Translate(Vector2.down * 4 * Time.deltaTime);
       }
       if(CurrentTime>18.4f && CurrentTime<19)
       {
          
           SixObj.SetActive(false);
           sevenObj.SetActive(true);
       }
       if(CurrentTime>19 && CurrentTime<20)
       { 
           Sticks.GetComponent<Animator>().Play("sticksanim");
           Eitobj.SetActive(true);
           sevenObj.SetActive(false);
           FatHen.SetActive(true);
       }
       if(CurrentTime>20  && CurrentTime<21)
       {
           Sticks.SetActive(false);
           Eitobj.SetActive(false);
           NineObj.SetActive(true);
           // Cuts to a fixed shot for the nine and ten objects, with the camera size fixed at 6.
           FullFairy.transform.position = new Vector3(34.6f, -7.2f, 0f);
           FullFairy.transform.rotation = Quaternion.Euler(0, 345, 0);
           Camera.main.orthographicSize = 6;
           Camera.main.transform.position = new Vector3(25.6f, -4.2f, -10);
       }
       if(CurrentTime>21  && CurrentTime<22)
       {
          
           TenObj.SetActive(true);
           NineObj.SetActive(false);
       }
       if(CurrentTime>22  && CurrentTime<23)
       {
           TenObj.SetActive(false);
       }
       // Second part: after a gap, the fairy flies down and away and a bird rises, and from 35 the
       // count from one to ten repeats with the same shots.
       if(CurrentTime>25  && CurrentTime<28)
       {
           FullFairy.GetComponent<Animator>().Play("FairyFlying");
           FairyHand.SetActive(true);
           t4 = t4 + Time.deltaTime;
           Camera.main.orthographicSize = Mathf.SmoothStep(7, 5.5f, Mathf.SmoothStep(0.9f, 12, t4 / speed));
           FullFairy.transform.Translate(Vector2.down*2.35f * Time.deltaTime);
        
         
           Camera.main.transform.position = new Vector3(FullFairy.transform.position.x - 7, FullFairy.transform.position.y+3, -10);
       }
       if(CurrentTime>28 && CurrentTime<32)
       {
           FullFairy.transform.Translate(Vector2.left * 9.2f * Time.deltaTime);
       }
       if(CurrentTime>28 && CurrentTime<33)
       {
           FreedemBird.transform.Translate(Vector2.right*1 * Time.deltaTime);
           FreedemBird.transform.Translate(Vector2.up * 1 * Time.deltaTime);
           t5 = t5 + Time.deltaTime;

           Camera.main.orthographicSize = Mathf.SmoothStep(5.5f, 4, Mathf.SmoothStep(0.9f, 12, t5 / speed)); 

           // The camera follows the fairy with a fixed offset of 5 units left and 3.5 units up,
           // while the size eases from 5.5 toward 4.
           Camera.main.transform.position = new Vector3(FullFairy.transform.position.x -5, FullFairy.transform.position.y + 3.5f, -10);
       }
       if(CurrentTime>33 && CurrentTime<34)
        {
            FreedemBird.SetActive(false);

            t6 = t6 + Time.deltaTime;

            Camera.main.orthographicSize = Mathf.SmoothStep(4, 5, Mathf.SmoothStep(0.9f, 12, t6 / speed)); 
        }
       if(CurrentTime>33 && CurrentTime<35)
       {
         
           Camera.main.transform.position = new Vector3(FullFairy.transform.position.x - 1, FullFairy.transform.position.y + 3.5f, -10);
           FullFairy.GetComponent<Animator>().Play("FairyBuckle");
           FairyHand.SetActive(false);
       }
       if(CurrentTime>32  && CurrentTime<35)
       {
           FullFairy.transform.rotation = Quaternion.Euler(0, 180, 0);
        FullFairy.transform.Translate(Vector2.up * 3.4f * Time.deltaTime);
       }
       // Moves the fairy to a fixed point at z -9.5 as the second count starts.
       if(CurrentTime>35  && CurrentTime<36)
       {
            OneObj.SetActive(true);
            FullFairy.transform.position = new Vector3(-7.5f, -4, -9.5f);
       }
       if(CurrentTime>36  && CurrentTime<37)
       {
          OneObj.SetActive(false);
          TwoObj.SetActive(true);
       }
       if(CurrentTime>37  && CurrentTime<38)
       {
           TwoObj.SetActive(false);
           ThreeObj.SetActive(true);
       }
       if(CurrentTime>38  && CurrentTime<39)
       {
          Door.GetComponent<Animator>().Play("DoorAnim");
           ThreeObj.SetActive(false);

           FourObj.SetActive(true);
           Sticks.SetActive(true);
           Sticks.GetComponent<Animator>().Play("SticksIdle");
       }


       if(CurrentTime>39 && CurrentTime<40)
       {
           fiveObj.SetActive(true);
           FourObj.SetActive(false);
           Sticks.transform.Translate(Vector2.up * 2 * Time.deltaTime);
           Camera.main.orthographicSize = 7;
           FullFairy.transform.position = new Vector3(1.1f, -5.78f, 3.3f);
           FullFairy.transform.rotation = Quaternion.Euler(0, 189, 0);
           Camera.main.transform.position = new Vector3(FullFairy.transform.position.x + 5, Camera.main.transform.position.y, Camera.main.transform.position.z);
          
       }
       if(CurrentTime>40 && CurrentTime<41)
       {
           fiveObj.SetActive(false);
           SixObj.SetActive(true);
           Sticks.transform.Translate(Vector2.up * 2 * Time.deltaTime);
       }
       // After rising 4 units from 39 to 41, the sticks drop 6 units/s for 0.4 s, which is 2.4
       // units.
       if(CurrentTime>41 && CurrentTime<41.4f)
       {
           Sticks.transform.Translate(Vector2.down * 6 * Time.deltaTime);
       }
       if(CurrentTime>41 && CurrentTime<42)
       {
           sevenObj.SetActive(true);
           SixObj.SetActive(false);
       }
       if(CurrentTime>42 && CurrentTime<43)
       {
           Sticks.GetComponent<Animator>().Play("sticksanim");
           sevenObj.SetActive(false);
           Eitobj.SetActive(true);
       }
        if(CurrentTime>43  && CurrentTime<44)
       {
           NineObj.SetActive(true);
           Eitobj.SetActive(false);
           Sticks.SetActive(false);
           FullFairy.transform.position = new Vector3(34.6f, -7.2f, 0f);
           FullFairy.transform.rotation = Quaternion.Euler(0, 345, 0);
           Camera.main.orthographicSize = 6;
           Camera.main.transform.position = new Vector3(25.6f, -4.2f, -10);
       }
       if(CurrentTime>44 && CurrentTime<45)
       {
           NineObj.SetActive(false);
           TenObj.SetActive(true);
       }
       if(CurrentTime>45 && CurrentTime<47)
       {
           Camera.main.transform.Translate(Vector2.left * 5 * Time.deltaTime);
           TenObj.SetActive(false);
           FullFairy.transform.Translate(Vector2.left * 9 * Time.deltaTime);
           FullFairy.transform.Translate(Vector2.up * 5 * Time.deltaTime);
       }
       // The bird and balloon move only until 53, because the end branch freezes time then, even
       // though this window runs to 55.
       if (CurrentTime > 46 && CurrentTime < 55)
       {
           FlyingBird.SetActive(true);
           Ballon.SetActive(true);
           FlyingBird.transform.Translate(Vector2.right * 3 * Time.deltaTime);
           Ballon.transform.Translate(Vector2.up * 2 * Time.deltaTime);
       }
       if(CurrentTime>46  && CurrentTime<48)
       {
           t7 = t7 + Time.deltaTime;

           Camera.main.orthographicSize = Mathf.SmoothStep(6, 10, Mathf.SmoothStep(0.9f, 12, t7 / speed)); 
       }
       if(CurrentTime>47 && CurrentTime<51)
       {
           FullFairy.transform.Translate(Vector2.left * 9 * Time.deltaTime);
           FullFairy.transform.Translate(Vector2.up * 5 * Time.deltaTime);
       }
        // Runs on every frame after 53. With timeScale at 0 the clock no longer advances, so the
        // end panel stays until a button loads another scene.
        if(CurrentTime >53)
       {

           GameOvrPanel.SetActive(true);
           Time.timeScale = 0;
       }
	}
	IEnumerator RotateFlowerRight()
	{
		yield return new WaitForSeconds(1.5f);
		StartCoroutine (RotateFlowerleft());
	}
	IEnumerator RotateFlowerleft()
	{
		yield return new WaitForSeconds(1.5f);
		StartCoroutine (RotateFlowerRight());
	}
	IEnumerator Turnforware()
	{
		yield return new WaitForSeconds(2f);
	}
    public void OnNextButton()
    {
        // Loads the scene at the next build index, so the build order decides which scene comes
        // next.
        int loadlevel = Application.loadedLevel;
        Application.LoadLevel(loadlevel + 1);
    }
    public void OnPauseClicked()
    {
        // The audio is paused separately because a timeScale of 0 does not stop an AudioSource.
        PoemAudio.Pause();
        GameOvrPanel.SetActive(false);
        PausePanel.SetActive(true);
        PlayPanel.SetActive(false);
        Time.timeScale = 0;
        pause_ad_counter++;
        // The counter is incremented first, so the ad shows on the second, fourth and later
        // pauses.
        if (pause_ad_counter % 2 == 0 && pause_ad_counter != 0)
        {
            admobdemo.instance.showInterstitial();
        }
        Debug.Log("Pause Clicked...");
    }
    public void OnResumeClicked()
    {
        PoemAudio.Play();
       
        // Restoring timeScale lets TotalTime grow again, so the sequence continues from where it
        // paused.
        Time.timeScale = 1;
        PlayPanel.SetActive(true);
        GameOvrPanel.SetActive(false);
        PausePanel.SetActive(false);
    }
    public void OnReplay()
    {
        // Reloading the scene by name creates this component again, which resets the clock, the
        // zoom timers and the pause counter.
        Application.LoadLevel("OneTwo");
    }
    public void OnHomeClicked()
    {
        // The interstitial is requested before the menu scene loads, on every trip to the menu.
        admobdemo.instance.showInterstitial();
        Application.LoadLevel("PoemsSelectionScene");
    }
}
