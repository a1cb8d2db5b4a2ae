/*
 * Walks this object right at 3.3 units per second until OstObj passes x -18.7, then plays the idle
 * animation and disables this script, so Update stops.
 */
using UnityEngine;

public class OstrichContros : MonoBehaviour {
    public Rigidbody2D Ostrich;
    public GameObject OstObj;
	// Use this for initialization
	void Start () {
        Ostrich = GetComponent<Rigidbody2D>();
	}
	
	// Update is called once per frame
	void Update () {
        Ostrich.transform.Translate(Vector2.right*3.3f*Time.deltaTime);

        if(OstObj.transform.position.x >-18.7f)
        {
            Ostrich.GetComponent<OstrichContros>().enabled = false;
            Ostrich.GetComponent<Animator>().Play("OstrichIdle");
        }
	}
}
