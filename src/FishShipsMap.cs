/*
 * Persists a timestamp for each FishShipObject on a map layer, keyed by the MapPersistence prefix
 * and the tile coordinates. OnEnable sets started, and the next Update restores every timestamp,
 * using the current time when none is stored, and then clears the flag. save skips while started
 * is set, so timestamps that have not been read yet are not overwritten.
 */
using UnityEngine;

public class FishShipsMap : SaveLoad {
	public MapLayer map;

	private bool started;

	public override void Update () {
		if (started) {
			for (int i = 0; i < map.tileMap.lines; i++) {
				for (int j = 0; j < map.tileMap.cols; j++) {
					if (map.getObject (i, j) != null) {
						FishShipObject fish = map.getObject (i, j).GetComponent<FishShipObject> ();
						if (fish != null) {
							// The timestamp is stored as DateTime.ToBinary text and parsed back
							// with FromBinary.
							fish.t = System.DateTime.FromBinary (long.Parse(SecurePrefs.instance.getString(map.GetComponent<MapPersistence>().preName+"fishShip"+i+","+j +".t=",System.DateTime.Now.ToBinary().ToString(),false,true)));
						}
					}
				}
			}
			started = false;
		}
	}
	void OnEnable () {
		started = true;
	}

	public override void save () {
		if (started) {
			return;
		}
		for (int i = 0; i < map.tileMap.lines; i++) {
			for (int j = 0; j < map.tileMap.cols; j++) {
				if (map.getObject (i, j) != null) {
					FishShipObject fish = map.getObject (i, j).GetComponent<FishShipObject> ();
					if (fish != null) {
						SecurePrefs.instance.set(map.GetComponent<MapPersistence>().preName+"fishShip"+i+","+j +".t=",fish.t.ToBinary().ToString(),false,true);
					}
				}
			}
		}
	}
	public override void load () {
	}
}
