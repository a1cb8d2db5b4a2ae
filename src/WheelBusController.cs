/*
 * Plays a scripted bus scene from one clock: TotalTime sums Time.deltaTime and CurrentTime adds
 * 1.5 seconds. Each block in Update acts only while CurrentTime is inside its window, moving the
 * bus and turning its wheels, zooming and steering the main camera, hiding characters, flickering
 * the view and switching the horn animation. Past 66 seconds the game-over panel appears and time
 * is frozen. Pausing stops the clock through Time.timeScale, and pauseFlag also stops the wipers,
 * which run on real time.
 */
using UnityEngine;
using UnityEngine.UI;

public class WheelBusController : MonoBehaviour
{
    private int pause_ad_counter = 0;

  private float TotalTime = 0;
  public float CurrentTime = 0;
  public GameObject PlayPanel=null;
  public GameObject PausePanel=null;
  public GameObject GameOvrPanel=null;

  public AudioSource PoemAudio;
    
  public GameObject Bus=null;
  public GameObject Wheel1=null;
  public GameObject Wheel2=null;
  public GameObject Boy=null;
  public GameObject Girl=null;
  public GameObject Background=null;
  public GameObject BusChildren=null;
  public GameObject Horn=null;
  public GameObject Wiper=null;
  public GameObject Wiper2=null;
  public GameObject Kids=null;
  private float timeDiffrence=1.5f;

  private bool right = true;
  /// <summary>
  /// Divides t1 and t2 in the zoom easing; a larger value slows both zooms.
  /// </summary>
  private float speed = 25.0f;
  private float rotSpeed = 10.0f;
  private bool left;

  /// <summary>
  /// Zoom timers that only grow, so each zoom runs once per scene load.
  /// </summary>
  private float t1 = 0;
  private float t2 = 0;

  private float _Time;

  public GameObject ChoclateParticles;
  public GameObject ChoclateParticles2;
  public GameObject BusParticles;
  public GameObject BusParticles2;

  /// <summary>
  /// Cleared while paused so the wipers, which read real time, stop swinging.
  /// </summary>
  public bool pauseFlag= true;
	// Use this for initialization
	
  void Awake()
  {
   
  }
	void Start () 
  {
        Time.timeScale = 1.0f;

        PlayPanel.SetActive(true);
        PausePanel.SetActive(false);
        GameOvrPanel.SetActive(false);
       
        ChoclateParticles.GetComponent<Renderer>().sortingLayerName = "partclsystm";
        ChoclateParticles2.GetComponent<Renderer>().sortingLayerName = "partclsystm";

        Horn.GetComponent<Animator>().Play("HornIdle");
        // Start size 4 matches the from-value of the first zoom.
        Camera.main.orthographicSize=4f;
	}
	
	void Update () 
  {

    if ((Input.GetKeyDown(KeyCode.Escape)) && !GameOvrPanel.activeSelf)
    {
        OnPauseClicked();
    }

    if (pauseFlag)
    {
      // Angle is cos of real seconds times 30, swinging between -30 and 30 degrees with a period
      // of about 6.3 seconds; realtimeSinceStartup ignores timeScale, hence the pauseFlag gate.
      Wiper.transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Cos(Time.realtimeSinceStartup * 1f) * 30f);
      Wiper2.transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Cos(Time.realtimeSinceStartup * 1f) * 30f);
    }
    

    TotalTime += Time.deltaTime;

    CurrentTime = TotalTime+timeDiffrence;

    if(CurrentTime>9f && CurrentTime < 14f)
    {
      Bus.transform.Translate(Vector2.left * 2f * Time.deltaTime);
      Wheel1.transform.Rotate(0,0,100f*Time.deltaTime);
      Wheel2.transform.Rotate(0,0,100f*Time.deltaTime);    
    }

     if (CurrentTime > 6f && CurrentTime < 10f)
     {
         t1 = t1 + Time.deltaTime;
         // t1/25 is eased into the range 0.1 to 12, and that result, clamped to 1, eases the size
         // from 4 to 7; after the window's roughly four seconds t1/25 is 0.16, the inner value
         // about 0.92 and the size about 6.94.
         Camera.main.orthographicSize = Mathf.SmoothStep(4f,7f,Mathf.SmoothStep(0.1f, 12f, t1 / speed));
   
   
     }

     // Acts only if a frame lands inside this 0.1-second window; a frame that skips it leaves both
     // children unturned.
     if(CurrentTime>13f && CurrentTime < 13.1f)
    {    
      Boy.transform.rotation = Quaternion.Euler(0,180,0);
      Girl.transform.rotation = Quaternion.Euler(0,180,0); 
    }

      if(CurrentTime>13.1f && CurrentTime < 15f)
    {
      Boy.GetComponent<Animator>().Play("BoyRunning");
      Girl.GetComponent<Animator>().Play("GirlRunning");
      Boy.transform.Translate(Vector2.left * 1f * Time.deltaTime);
      Girl.transform.Translate(Vector2.left * 1f * Time.deltaTime);
    }

    if(CurrentTime>15f && CurrentTime < 35f)
    {    
      // Copies only the bus x, read before the bus moves this frame, and keeps the camera's y and
      // z.
      Camera.main.transform.position = new Vector3(Bus.transform.position.x,Camera.main.transform.position.y,Camera.main.transform.position.z);
    
    }

    if(CurrentTime>15f && CurrentTime < 35f)
    {
      // Nothing shown here reactivates them, so they stay hidden after this window.
      Boy.SetActive(false);  
      Girl.SetActive(false);  
      Bus.transform.Translate(Vector2.left * 2f * Time.deltaTime);
      Wheel1.transform.Rotate(0,0,100f*Time.deltaTime);
      Wheel2.transform.Rotate(0,0,100f*Time.deltaTime);  
      
    }

    if(CurrentTime>15.2f && CurrentTime < 15.3f)
    {
      BusChildren.SetActive(true);
    }

    if(CurrentTime>23f && CurrentTime < 28f)
    {
      
      t2 = t2 + Time.deltaTime;
      // Same easing reversed from 7 to 4; at t2 of 5 seconds t2/25 is 0.2 and the inner value is
      // about 1.34, which clamps, so the size reaches 4 before the window ends.
      Camera.main.orthographicSize = Mathf.SmoothStep(7f,4f,Mathf.SmoothStep(0.1f, 12f, t2 / speed));

      // The follow block above only sets x, so this half-unit-per-second downward drift
      // accumulates.
      Camera.main.transform.Translate(Vector2.down * 0.5f * Time.deltaTime);
    }

     if(CurrentTime >35f && CurrentTime<40f)
     { 
        Camera.main.orthographicSize = 5f;   
       Camera.main.transform.position = new Vector3(-71.5f,-2.5f,-10);
     }


    if(CurrentTime > 41f && CurrentTime < 41.1f)
    {
      BusParticles.GetComponent<Renderer>().sortingLayerName = "partclsystm";
      BusParticles2.GetComponent<Renderer>().sortingLayerName = "partclsystm";    
      // Mask 0 renders no layers and -1 renders all, so the four 0.1-second windows flash the view
      // off, on, off, on; if a frame skips a window, the last window reached decides the mask that
      // stays.
      Camera.main.cullingMask =0;
    }

    if(CurrentTime > 41.1f && CurrentTime < 41.2f)
    {           
      Camera.main.cullingMask=-1;
    }
     if(CurrentTime > 41.2f && CurrentTime < 41.3f)
    {           
      Camera.main.cullingMask=0;
    }
    if(CurrentTime > 41.3f && CurrentTime < 41.4f)
    {           
      Camera.main.cullingMask=-1;
    }

    if(CurrentTime>42f && CurrentTime < 45f)
    {   
      Camera.main.orthographicSize = 6f; 
      Bus.transform.Translate(Vector2.left * 2f * Time.deltaTime);
      Wheel1.transform.Rotate(0,0,100f*Time.deltaTime);
      Wheel2.transform.Rotate(0,0,100f*Time.deltaTime); 
       Camera.main.transform.position = new Vector3(Bus.transform.position.x,Bus.transform.position.y+2,Camera.main.transform.position.z);
    }

    if(CurrentTime > 45f && CurrentTime < 50f)
    {
      Kids.SetActive(false);
      Camera.main.orthographicSize = 5f;   
      // Between 50 and 55 seconds no block touches the camera, so it stays at this fixed spot.
      Camera.main.transform.position = new Vector3(46.9f,0,-10);
    }

    if(CurrentTime>55f && CurrentTime < 74f)
    {   
      Camera.main.orthographicSize = 6f; 
      Bus.transform.Translate(Vector2.left * 2f * Time.deltaTime);
      Wheel1.transform.Rotate(0,0,100f*Time.deltaTime);
      Wheel2.transform.Rotate(0,0,100f*Time.deltaTime);
      Camera.main.transform.position = new Vector3(Bus.transform.position.x,Bus.transform.position.y+2,Camera.main.transform.position.z);
    }

    if(CurrentTime>59f && CurrentTime < 66f)
    {   
      // Played every frame for these seven seconds, then idle during the 66 to 66.5 window.
      Horn.GetComponent<Animator>().Play("HornAnim");
    }

    if(CurrentTime > 66f && CurrentTime < 66.5f)
    {
      Horn.GetComponent<Animator>().Play("HornIdle");
    }

    
    if (CurrentTime > 66f)
        {
            
            GameOvrPanel.SetActive(true);
            // Once frozen, CurrentTime stays just above 66, so this block and the horn-idle block
            // keep running every frame.
            PoemAudio.Pause();

            Time.timeScale = 0.0f;
        }

	}

    public void OnNextButton()
    {
        int s = Application.loadedLevel;
        Application.LoadLevel(s + 1);
    }

  public void OnPauseClicked()
    {
        pauseFlag = false;
        PoemAudio.Pause();
        GameOvrPanel.SetActive(false);
        PausePanel.SetActive(true);
        PlayPanel.SetActive(false);
        pause_ad_counter++;
        // The counter increments before the check, so every second pause shows an interstitial.
        if (pause_ad_counter % 2 == 0 && pause_ad_counter != 0)
        {
          admobdemo.instance.showInterstitial();
        }
        Time.timeScale = 0.0f;
       
        Debug.Log("Pause Clicked...");

    }

    public void OnResumeClicked()
    {
        pauseFlag = true;
        PoemAudio.Play();

        Time.timeScale = 1.0f;

        PlayPanel.SetActive(true);
        GameOvrPanel.SetActive(false);
        PausePanel.SetActive(false);       
    }

    public void OnReplay()
    {
        
        Application.LoadLevel("WheelsOnBus");
    }
    
    public void OnHomeClicked()
    {
        admobdemo.instance.showInterstitial();
        // Time.timeScale persists across scene loads, so it is reset to 1; the current scene is
        // then reloaded with StaticVariables.isBackPressed set.
        Time.timeScale = 1.0f;
        GameObject theWheels = GameObject.Find("bundleWheel(Clone)");
        StaticVariables.isBackPressed = true;
        Application.LoadLevel(Application.loadedLevel);
    }   
   
}
