/*
 * Shows one of four tire models on every wheel, chosen by the index in tirestate. Start reads the
 * saved "rims" index from PlayerPrefs and activates that model on each wheel array. TireSelection
 * and TireSelectionPrev move the index by one and swap which models are active.
 */
using UnityEngine;

public class TiresSelection : MonoBehaviour {
	public GameObject[] RightFront = new GameObject[4];
	public GameObject[] RightBack = new GameObject[4];
	public GameObject[] LeftFront = new GameObject[4];
	public GameObject[] LeftBack = new GameObject[4];
	
	int tirestate;
	
	// Use this for initialization
	void Start () {
		tirestate=PlayerPrefs.GetInt("rims");		
		RightFront[tirestate].SetActive(true);
		RightBack[tirestate].SetActive(true);
		LeftFront[tirestate].SetActive(true);
		LeftBack[tirestate].SetActive(true);	
		
		
	}	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void TireSelection() {
		
		// Stops at the last index, so with length 4 an index of 3 stays at 3.
		if (tirestate < RightFront.Length - 1)
		{
			tirestate+=1;
			RightFront[tirestate].SetActive(true);
			RightBack[tirestate].SetActive(true);
			LeftFront[tirestate].SetActive(true);
			LeftBack[tirestate].SetActive(true);
			// Hides the previous set so that only the new index stays visible.
			RightFront[tirestate-1].SetActive(false);
			RightBack[tirestate-1].SetActive(false);
			LeftFront[tirestate-1].SetActive(false);
			LeftBack[tirestate-1].SetActive(false);
		}
		
	}
	
	public void TireSelectionPrev() {
		// Stops at zero, so pressing previous on the first model does nothing.
		if (tirestate > 0)
		{
			tirestate-=1;
			
			RightFront[tirestate].SetActive(true);
			RightBack[tirestate].SetActive(true);
			LeftFront[tirestate].SetActive(true);
			LeftBack[tirestate].SetActive(true);
			RightFront[tirestate+1].SetActive(false);
			RightBack[tirestate+1].SetActive(false);
			LeftFront[tirestate+1].SetActive(false);
			LeftBack[tirestate+1].SetActive(false);
		}
		
	}
}
