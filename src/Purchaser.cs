using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Purchasing;


public class Purchaser : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	static Dictionary<string, int> bu;
	public void fullfill(Product product)
	{
		if (product != null) {
			print("asjkfhkajl"+product.definition.id);
			// Only the id "Pack of 10000 Cr" grants anything. Any other product id falls through
			// with no effect.
			switch(product.definition.id) //compares the id and gives what was bought
			{
			case "Pack of 10000 Cr":
				Debug.Log("You Got Money!");
				
				PlayerPrefs.SetInt("cash",PlayerPrefs.GetInt("cash")+10000);
				break;
			}
		}
	}
}
