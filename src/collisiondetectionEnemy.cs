using UnityEngine;

public class collisiondetectionEnemy : MonoBehaviour {

	public startingscript startscript;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		// A "Finish" trigger calls _gameOver on the startscript assigned in the inspector.
		if (other.gameObject.tag == "Finish")
		{
			startscript._gameOver ();
		}
	}
}
