using UnityEngine;

/// <summary>
/// Only adds a menu entry; Start and Update are empty.
/// </summary>
[AddComponentMenu("Evtavio/smart ai/mymeny")]
public class mymeny : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
