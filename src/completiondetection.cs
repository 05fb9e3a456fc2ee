/*
 * Runs a countdown label that hides itself after three seconds, and halves game speed while a
 * Player-tagged object is inside this trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class completiondetection : MonoBehaviour {

	public Text timer; 
	float timeleft = 5f;
	
	// Use this for initialization
	void Start () {
		timeleft= 3f;
		Invoke ("offtext", 3);
	}

	// Update is called once per frame
	void Update () {
		timeleft -= Time.deltaTime;
		// The value is rounded, so 2.6 seconds left shows 3.
		timer.text = Mathf.Round (timeleft).ToString();
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			print ("time is slow");
			Time.timeScale = 0.5f;
		}

	}
	public void offtext()
	{
		timer.gameObject.SetActive (false);
	}

	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// Restores normal speed on exit.
			Time.timeScale = 1f;
		}
	}

}
