/*
 * Owns the rod list, the selected index and per-rod availability, and offers lookup by name or
 * index, persisted through SecurePrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class Rods : SaveLoad {
	private Dictionary<string, Rod> rodsHash;

	public Rod[] rods;
	public int actual;
	bool loaded;

	public void Awake(){
		rodsHash = new Dictionary<string, Rod> ();
		for (int i = 0; i < rods.Length; i++) {
			// If two rods share a name, the later one replaces the earlier one in the lookup.
			rodsHash [rods [i].name] = rods [i];
		}
	}

	public override void Start ()
	{
		base.Start ();
		// Rod 0 is marked available on every start.
		rods [0].available = true;
	}

	public void select(int i){
		actual = i;
	}

	public Rod get(){
		return rods [actual];
	}

	public Rod get(string name){
		// An unknown name throws KeyNotFoundException.
		return rodsHash[name];
	}

	public int getMax(){
		if (TimeSystem.isNight ()) {
			return rods [actual].nightMax;
		} else {
			return rods [actual].dayMax;
		}
	}

	public int countAvailable(){
		int count = 0;
		foreach (var r in rods) {
			if (r.available) {
				count++;
			}
		}
		return count;
	}

	/// <summary>
	/// Returns 0 when no rod is available.
	/// </summary>
	public int maxRank(){
		int max = 0;
		foreach (var r in rods) {
			if (r.available) {
				max = Mathf.Max (max, r.rank);
			}
		}
		return max;
	}

	public override void save(){
		if (!loaded) {
			return;
		}
		for (int i = 0; i < rods.Length; i++) {
			SecurePrefs.instance.set ("rods" + i + ".a=", rods [i].available? 1 : 0, true);	
		}
		SecurePrefs.instance.set ("actual_rod=", actual, true);
	}

	public override void load(){
		for (int i = 0; i < rods.Length; i++) {
			rods [i].available = SecurePrefs.instance.getInt ("rods" + i + ".a=", 0, true) == 1 ? true : false;
		}
		actual = SecurePrefs.instance.getInt ("actual_rod=", true);
		loaded = true;
	}
}
