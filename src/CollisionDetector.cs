/*
 * Logs a message when a 3D collision begins with an object named exactly "ball".
 */
using UnityEngine;
using System.Collections;

public class CollisionDetector : MonoBehaviour 
{
	public GameObject Jack;
	public Sprite JackNewSprite;
	public GameObject Jack6;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

		void OnCollisionEnter (Collision other)
		{ 
				if (other.gameObject.name == "ball") {
						Debug.Log ("Ball collided....");
				}
	}
	
	/// <summary>
	/// Coroutine that waits 0.1 s of scaled time and then ends.
	/// </summary>
	IEnumerator RotateJack()
	{
		yield return new WaitForSeconds(0.1f);
	}
}
