/*
 * A plain stand-in for the ad service, which is not rebuilt here: showInterstitial shows no ad, but
 * counts each interstitial it would show and logs it.
 */
using UnityEngine;

public class admobdemo {
	public static admobdemo instance = new admobdemo ();
	public int interstitialsShown;

	public void showInterstitial () {
		interstitialsShown++;
		Debug.Log ("interstitial shown");
	}
}
