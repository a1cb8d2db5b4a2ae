/*
 * Scene buttons: Start unfreezes time, because an earlier scene may have left timeScale at 0.
 * Replay reloads this scene, and next loads the following build index.
 */
using UnityEngine;

public class RainUiController : MonoBehaviour {

    public RainUiController()
    {

    }

	// Use this for initialization
	void Start () {
        Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnReplay()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    public void OnNext()
    {
        int loadlvl = Application.loadedLevel;
        Application.LoadLevel(loadlvl + 1);
    }
}
