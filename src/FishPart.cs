/*
 * Inspector data for one selectable body piece of the player's custom fish: its sprites, the
 * anchor transforms for other pieces, the attribute it boosts, and its size. FishParts reads these
 * fields, and available and selected are runtime state that is not serialized.
 */
using UnityEngine;

public class FishPart : MonoBehaviour {

	public int id;
	public string name;
	public string showName;
	public string analyticsName;
	public Sprite sprite;
	public Sprite colorSprite;
	public Sprite mask;
	public Sprite spriteUI;
	public FishPartType type;
	public bool isDefault;
	public FishAtributeType atribute;
	public int atributeBoost;
	[Space]
	public string boss;
	public bool isSpecial;
	public int value;
	public int minRank;
	[Space]
	public float size;
	public float power;
	public float minPower;
	public float maxPower;
	[Space]
	public Transform skinPos;
	public Transform finPos;
	public Transform dorsalPos;
	public Transform tailPos;
	public Transform eyePos;

	public bool canChangeColor=true;
	[System.NonSerialized]
	public bool available;
	[System.NonSerialized]
	public bool selected;
}
