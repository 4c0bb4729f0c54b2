/*
 * Keeps, for each map tile, the names of fish that can be caught there by day and by night, and
 * draws one at random when a catch happens. Start gives every tile the same two lists, built from
 * fill or, when fill is empty, from every fish whose isLend() is false. The static getFishs and
 * selectFish read the instance stored by OnEnable, so a FishMap must have been enabled before they
 * are called.
 */
using UnityEngine;
using System.Collections.Generic;

public class FishMap : MonoBehaviour {

	public TileMap map;
	public string[] fill;

	/// <summary>
	/// Indexed [line, column, period], where period 0 holds daytime fish and period 1 holds
	/// nighttime fish.
	/// </summary>
	private List<string>[,,] fishs;
	private static FishMap instance;

	void Start () {
		fishs = new List<string>[map.lines, map.cols,2];
		List < string > allFills = new List<string> ();
		if (fill.Length == 0) {
			foreach (FishValues fi in FishsAttrs.attrs.fishsAttrs) {
				if (!fi.isLend()) {
					allFills.Add (fi.name);
				}
			}
			fill = allFills.ToArray ();
		}
		for (int i = 0; i < map.lines; i++) {
			for (int j = 0; j < map.cols; j++) {
				fishs [i, j, 0] = new List<string> ();
				fishs [i, j, 1] = new List<string> ();
				foreach (string fishName in fill) {
					if (FishsAttrs.get (fishName).day) {
						fishs [i, j, 0].Add (fishName);
					}
					if (FishsAttrs.get (fishName).night) {
						fishs [i, j, 1].Add (fishName);
					}
				}
			}
		}
	}

	public static List < string > getFishs (int i, int j) {
		if (!instance.map.validTile (i, j)) {
			return null;
		}
		if (!TimeSystem.isNight ()) {
			return instance.fishs [i, j,0];
		} else {
			return instance.fishs [i, j,1];
		}
	}

	public static string selectFish (int i, int j) {
		List<string> fishs=null;
		if (!TimeSystem.isNight ()) {
			fishs = instance.fishs [i, j,0];
		} else {
			fishs = instance.fishs [i, j,1];
		}

		int baitRarity = -1;
		int baitBoost = 0;
		// A bait of type below 4 favours fish of rarity type+2; for example, type 1 adds boost to
		// the weight of every rarity 3 fish.
		if (BaitManager.inUse () != null && BaitManager.inUse ().type<4) {
			baitRarity = BaitManager.inUse ().type + 2;
			baitBoost = BaitManager.inUse ().boost;
		}

		// Weighted draw: with weights 5, 3, 2 the sum is 10, and rand 7 skips the first fish
		// (7-5=2) and returns the second because 2<3. Both passes skip the same fish before the
		// tutorial ends, so the sum matches the walk.
		int sum = 0;
		foreach (string s in fishs) {
			if(!TutorialManager.isFinish ()&&FishsAttrs.get (s).rarity >1){
				continue;
			}
			if (FishsAttrs.get (s).rarity == baitRarity) {
				sum += FishsAttrs.getProb (s) + baitBoost;
			} else {
				sum += FishsAttrs.getProb (s);
			}
		}

		int rand = Random.Range (0, sum);

		foreach (string s in fishs) {
			if(!TutorialManager.isFinish ()&&FishsAttrs.get (s).rarity >1){
				continue;
			}
			int prob = 0;
			if (FishsAttrs.get (s).rarity == baitRarity) {
				prob = FishsAttrs.getProb (s) + baitBoost;
			} else {
				prob = FishsAttrs.getProb (s);
			}
			if (rand < prob) {
				return s;
			} else {
				rand -= prob;
			}
		}
		// Reached only when no fish claims rand, for example when every weight is 0.
		return fishs[fishs.Count-1];
	}

	void OnEnable () {
		instance = this;
	}


	void Update () {
	
	}
}
