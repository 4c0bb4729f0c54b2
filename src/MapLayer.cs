using UnityEngine;
using System.Collections.Generic;

// One layer of a TileMap: map holds, for every cell, the object that covers it (TileMapLayer and
// SimpleMapLayer create it in Awake and place objects on it).
public abstract class MapLayer : MonoBehaviour {

	public TileMap tileMap;

	[System.NonSerialized]
	public TileObject[,] map;

	public string spriteLayer;
	public int layerOffset;

	public abstract bool validObject (TileObject o, int i, int j, int rotation);

	public abstract bool validObject (TileObject o);

	public abstract bool objectInside (TileObject o, int i, int j, int rotation);

	public abstract bool objectInside (TileObject o);

	public abstract void removeObject (TileObject o);

	public abstract void placeObject (TileObject o, int i, int j, int r, TileObject prefab = null);

	public abstract void moveObject (TileObject o, int i, int j);

	public abstract void rotateObject (TileObject o);

	public virtual List<TileObject> getObjects () {
		return null;
	}

	// null off the grid, so callers may probe past the edges.
	public TileObject getObject (int i, int j) {
		if (map == null || i < 0 || i >= map.GetLength (0) || j < 0 || j >= map.GetLength (1)) {
			return null;
		}
		return map [i, j];
	}

	public bool loaded () {
		if (map == null) {
			return true;
		}
		for (int i = 0; i < map.GetLength (0); i++) {
			for (int j = 0; j < map.GetLength (1); j++) {
				if (map [i, j] != null && !map [i, j].loaded ()) {
					return false;
				}
			}
		}
		return true;
	}
}
