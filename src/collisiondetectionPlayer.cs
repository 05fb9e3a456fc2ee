/*
 * Reports a win when this trigger touches an object tagged Finish. It calls _gameComplete on the
 * startingscript found on that object in Start.
 */
using UnityEngine;

public class collisiondetectionPlayer : MonoBehaviour {

	public startingscript startscript;
	public GameObject startwinPosition;

	void Start () {
		startwinPosition= GameObject.FindGameObjectWithTag ("Finish");
		startscript=startwinPosition.GetComponent<startingscript>();

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Re-finds the Finish object every frame, but startscript keeps the reference found in
		// Start.
		startwinPosition= GameObject.FindGameObjectWithTag ("Finish");
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Finish")
		{
			startscript._gameComplete ();
		}
	}
}
