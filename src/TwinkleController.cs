/*
 * Runs a timed scene from one clock: each frame adds Time.deltaTime to TotalTime and derives
 * CurrentTime from it. While CurrentTime is inside fixed windows, alien animator states are
 * played, and a star sprite grows in a repeating loop. Past 39 seconds the game-over panel is
 * shown and Time.timeScale is set to 0, which also stops the clock because deltaTime becomes 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class TwinkleController : MonoBehaviour
{
    private float TotalTime = 0;
    
    public float CurrentTime = 0;
  
    public AudioSource PoemAudio;

    private int pause_ad_counter = 0;
  
  public GameObject PlayPanel = null;
  public GameObject PausePanel = null;
  public GameObject GameOvrPanel = null;
  public GameObject Alien=null;
  public GameObject BigStar=null;

  private float timeDiffrence=1.5f;

  void Start()
    {        
        Time.timeScale = 1.0f;

        PlayPanel.SetActive(true);
        PausePanel.SetActive(false);
        GameOvrPanel.SetActive(false);       
          
       
    }

  private void Update()
  {
    if (Input.GetKeyDown(KeyCode.Escape) && !GameOvrPanel.activeSelf)
        {
            OnPauseClicked();
        }

    // Grows x and y by one unit every 3.5 seconds; from the reset size of 2 it reaches 4.5 after
    // about 8.75 seconds and snaps back.
    BigStar.transform.localScale += new Vector3(1,1,0) * Time.deltaTime/3.5f;
    if (BigStar.transform.localScale.x >= 4.5f)
    {
      BigStar.transform.localScale = new Vector3(2,2,2);
    }

    TotalTime += Time.deltaTime;

    // With the 1.5 offset, TotalTime 5.5 gives CurrentTime 7, where the first alien window opens.
    CurrentTime = TotalTime+timeDiffrence;

    if (CurrentTime > 7f && CurrentTime < 8f)
    {
      Alien.GetComponent<Animator>().Play("AlienTurning");
    }

    if (CurrentTime > 15f && CurrentTime < 18f)
    {
      Alien.GetComponent<Animator>().Play("AlienWonder");
    }

    if(CurrentTime >18f && CurrentTime < 19f )
    {
      Alien.GetComponent<Animator>().Play("UpAbove");
    }

    if(CurrentTime>21f && CurrentTime < 21.3f)
    {
      Alien.GetComponent<Animator>().Play("AlienTurning");
    } 

    if(CurrentTime>37f && CurrentTime < 38f)
    {
      Alien.GetComponent<Animator>().Play("AlienWonder");
    }

     if(CurrentTime>38f && CurrentTime < 38.3)
    {
      Alien.GetComponent<Animator>().Play("AlienTurning");
    }     

    
    // Runs on every later frame too, since the frozen clock stays above 39; Escape is ignored from
    // then on because the game-over panel is active.
    if (CurrentTime > 39f)
        {
            GameOvrPanel.SetActive(true);
            PausePanel.SetActive(false);
            PlayPanel.SetActive(false);           
           
            Time.timeScale = 0.0f;
        }

  }

    public void OnNextButton()
    {
        int s = Application.loadedLevel;
        // Loads the scene whose build index is one past the current one.
        Application.LoadLevel(s + 1);
    }

  public void OnPauseClicked()
    {
        pause_ad_counter++;
        // The counter is incremented first, so an interstitial is shown on the 2nd, 4th, 6th pause
        // and so on.
        if (pause_ad_counter % 2 == 0 && pause_ad_counter != 0)
        {
            admobdemo.instance.showInterstitial();
        }
        PoemAudio.Pause();
        GameOvrPanel.SetActive(false);
        PausePanel.SetActive(true);
        PlayPanel.SetActive(false);

        Time.timeScale = 0.0f;
       
        Debug.Log("Pause Clicked...");

    }

    public void OnResumeClicked()
    {

        Time.timeScale = 1.0f;
        PoemAudio.Play();

        PlayPanel.SetActive(true);
        GameOvrPanel.SetActive(false);
        PausePanel.SetActive(false);       
    }

    public void OnReplay()
    {
        
        Application.LoadLevel("Twinkle");
    }
    
    public void OnHomeClicked()
    {
        admobdemo.instance.showInterstitial();
        Application.LoadLevel("PoemsSelectionScene");
    }   
   
}
