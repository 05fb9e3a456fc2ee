/*
 * Loads an XML resource named "items" at scene start and prints each entry's name and damage.
 * ItemContainer.Load reads the text asset through Resources, deserializes it with XmlSerializer
 * and returns the container that holds the item list.
 */
using UnityEngine;

public class ItemLoader : MonoBehaviour {
	public const string path = "items";
	// Use this for initialization
	void Start () {
		ItemContainer container = ItemContainer.Load (path);
		foreach (TextAset item in container.item) {
			print (item.name);
			print (item.damage);	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

[System.Xml.Serialization.XmlRoot("ItemCollection")]
public class ItemContainer{
	/// <summary>
	/// Expects XML shaped as ItemCollection, then Items, then Item elements, where each Item fills
	/// one TextAset from its attributes.
	/// </summary>
	[System.Xml.Serialization.XmlArray("Items"), System.Xml.Serialization.XmlArrayItem("Item")]
	public System.Collections.Generic.List<TextAset> item = new System.Collections.Generic.List<TextAset> ();

	public static ItemContainer Load(string path){
		TextAsset t = Resources.Load<TextAsset> (path);
		System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer (typeof(ItemContainer));
		System.IO.StringReader reader = new System.IO.StringReader (t.text);
		ItemContainer container = serializer.Deserialize (reader) as ItemContainer;
		reader.Close ();

		return container;
	}
}
