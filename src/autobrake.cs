/*
 * Forces the player's car to stop while it is inside a brake zone. Trigger callbacks set
 * inBrakeZone when the other collider carries an RCC_AIBrakeZone and clear it on exit. While the
 * flag is set, Update puts a car tagged Player under AI control each frame, with gas 0, speed 0
 * and full brake.
 */
using UnityEngine;

public class autobrake : MonoBehaviour {

	RCC_CarControllerV3 carController;
	Rigidbody rigid;
	public LayerMask obstacleLayers = -1;
	public GameObject popup;
	RCC_AIWaypointsContainer waypointsContainer;
	public int currentWaypoint = 0;
	public int wideRayLength = 20;
	public int tightRayLength = 20;
	public int sideRayLength = 3;
	float rayInput;
	bool raycasting;
	float resetTime = 0f;
	float steerInput;
	float gasInput;
	float brakeInput;
	float NOSInput = 1f;
	public float maximumSpeed = 100f;
	public bool limitSpeed;
	float maximumSpeedInBrakeZone;
	/// <summary>
	/// Written only by the trigger callbacks and read in Update.
	/// </summary>
	bool inBrakeZone;
	public bool smoothedSteer = true;
	public int lap = 0;
	public int totalWaypointPassed = 0;
	public int nextWaypointPassRadius = 40;
	public bool ignoreWaypointNow;
	public bool isOver= true;

	void Awake (){

		// The controller and Rigidbody must be on this same GameObject.
		carController = GetComponent<RCC_CarControllerV3> ();
		rigid = GetComponent<Rigidbody> ();
		isOver = true;
		
	}

	NavMeshAgent navigator;
	GameObject navigatorObject;


	// Update is called once per frame
	void Update () {

		if (inBrakeZone)
		{
			// The tag check limits the override to the player's car.
			if (carController.gameObject.tag == "Player")
			{
				carController.AIController=true;
				carController._gasInput=0;
				carController.speed=0;
				carController._brakeInput=1;
			}
		}
	}
	void OnTriggerEnter(Collider col) {

		if (col.gameObject.GetComponent<RCC_AIBrakeZone> ()) { 
			inBrakeZone = true; 
			maximumSpeedInBrakeZone = col.gameObject.GetComponent<RCC_AIBrakeZone> ().targetSpeed;
		} 

	}

	void OnTriggerExit(Collider col) {

		if (col.gameObject.GetComponent<RCC_AIBrakeZone> ()) { 
			// Clearing the flag stops the per-frame override; the values already written to the
			// controller stay as last set.
			inBrakeZone = false; 
			maximumSpeedInBrakeZone = 0;
		} 

	} 
	
	
}
