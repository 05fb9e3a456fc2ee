using UnityEngine;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;


public class Purchaser : MonoBehaviour {

	int temp;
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
			switch(product.definition.id) //compares the id and gives what was bought
			{
			case "Pack of 10000 Cr":
				Debug.Log("You Got Money!");
				
				temp=PlayerPrefs.GetInt("cash");
				temp=temp+10000;
				PlayerPrefs.SetInt("cash",temp);
				break;
			}
		}
	}
}
