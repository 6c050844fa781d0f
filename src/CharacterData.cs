/*
 * Holds an inspector-set array of Character entries (name, sprite, type), three grade name
 * constants and a color per grade. These are exposed through a static instance.
 */
using UnityEngine;

[System.Serializable]     
public class Character {
	
	public string characterName;
	public Sprite sprite;
	public CharacterType type;
	
}


public class CharacterData : MonoBehaviour {
	
	public Character[] infos;
	
	public static CharacterData instance{get; set;}
	
	public const string NORMAL = "NORMAL";
	public const string UNIQUE = "UNIQUE";
	public const string LEGEND = "LEGEND";
	
	public Color normal = new Color (1f, 1f, 1f);
	public Color unique = new Color (1f, 0.76f, 0f);
	public Color legend = new Color (1f, 0f, 0.22f);
	
	void Awake(){
		// Only the first Awake assigns the instance; later copies leave it unchanged.
		if (instance == null) {
			instance = GetComponent<CharacterData> ();
		}
	
	}
}
