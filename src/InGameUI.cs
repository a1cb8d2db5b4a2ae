/*
 * Shows the home, play and pause buttons in turn. Three coroutines started at load wait 0.1, 0.3
 * and 0.6 seconds of scaled time before each button is activated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class InGameUI : MonoBehaviour {
	public GameObject PlayBtn;
	public GameObject PauseBtn;
	public GameObject HomeBtn;

	// Use this for initialization
	void Start () {
		StartCoroutine (HomeButton ());
		StartCoroutine (PlayButton());
		StartCoroutine (PauseButtons());
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	IEnumerator HomeButton(){
		yield return new WaitForSeconds (0.1f);
		HomeBtn.SetActive (true);
	}
	IEnumerator PlayButton(){
		yield return new WaitForSeconds (0.3f);
		PlayBtn.SetActive (true);
	}
	IEnumerator PauseButtons(){
		yield return new WaitForSeconds (0.6f);
		PauseBtn.SetActive (true);
	}

}
