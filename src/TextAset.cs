/*
 * Holds one item's name, damage and durability, read from XML attributes.
 */
using UnityEngine;

public class TextAset {
	[System.Xml.Serialization.XmlAttribute("name")]
	public string name;
	[System.Xml.Serialization.XmlAttribute("damage")]
	public float damage;
	[System.Xml.Serialization.XmlAttribute("durability")]
	public float durability;
	public TextAsset asset;
}
