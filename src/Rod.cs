/*
 * Scene component holding one rod's prices, rank limits, day and night ranges and probability
 * table; Rods persists its available flag.
 */
using UnityEngine;

public class Rod : MonoBehaviour {
	public string name;
	public int id;
	public Sprite sprite;
	[System.NonSerialized]
	public bool available;
	public bool specialMoney;

	public int value, valuePC;
	public int dayMin, dayMax, nightMin, nightMax;
	public int rank;
	public int minRank, minRankPC;

	public float[] multProb;
	public TextLang desc;

	void Start () {

	}

	void Update () {

	}

	public int getValue(){
		return value;
	}

	public bool isSpecial(){
		return specialMoney;
	}

	public int getMinRank(){
		return minRank;
	}
}
