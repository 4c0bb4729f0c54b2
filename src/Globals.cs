/*
 * Awake stores the instance and finds the Maps, Ships, Rods and NPCS components among its
 * children, inactive ones included, and puts them in static fields. Callers reaching these fields
 * before this Awake get null.
 */
using UnityEngine;

public class Globals : MonoBehaviour {

	public static Globals instance;

	public static Maps maps;
	public static Ships ships;
	public static Rods rods;
	public static NPCS npcs;

	public bool freeMoney;
	public bool bossBattle;
	public bool forceMissionPass;
	public bool tutorialOff;

	// The licence state: nothing sets it.
	[System.NonSerialized]
	public bool isGenuine;

	void Awake () {
		instance = this;

		maps = GetComponentInChildren<Maps> (true);
		ships = GetComponentInChildren<Ships> (true);
		rods = GetComponentInChildren<Rods> (true);
		npcs = GetComponentInChildren<NPCS> (true);
	}

	public static Globals get () {
		return instance;
	}
}
