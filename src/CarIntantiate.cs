using UnityEngine;

/// <summary>
/// Adds no behaviour; Start and Update are empty, so attaching it changes nothing.
/// </summary>
public class CarIntantiate : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
