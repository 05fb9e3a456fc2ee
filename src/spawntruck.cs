using UnityEngine;

public class spawntruck : MonoBehaviour
{
    public int trucknum;
    public GameObject[] truck;
	// Use this for initialization
	void Start ()
    {
        trucknum = PlayerPrefs.GetInt("menuSelectedCar");
        // A missing key reads 0, so the first truck shows. The index must lie within truck.
        truck[trucknum].SetActive(true);
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
