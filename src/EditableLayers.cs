/*
 * Keeps up to three EditableLayer components in slots indexed by each layer's i. Every add or
 * remove raises a dirty flag that isDirt reports once and then clears.
 */
using UnityEngine;

public class EditableLayers : MonoBehaviour {

	private EditableLayer[] layers = new EditableLayer[3];

	private static EditableLayers instance;

	private bool dirt;

	void Awake () {

		instance = this;
	}

	public static void add (EditableLayer l) {
	
		// l.i must be 0, 1 or 2, or the array index throws.
		instance.layers [l.i] = l;

		instance.dirt = true;
	}

	public static void remove (EditableLayer l) {

		instance.layers [l.i] = null;

		instance.dirt = true;
	}

	public static EditableLayer[] get () {
		
		return instance.layers;
	}


	public static bool isDirt () {
	
		if (instance.dirt) {

			instance.dirt = false;
			return true;
		}

		return false;

	}


	public static TileMap getMap () {

		// Returns the tile map of the lowest-index layer that is registered, or null if none is.
		foreach (EditableLayer l in instance.layers) {
		
			if (l != null) {
			
				return l.GetComponent<MapLayer> ().tileMap;
			}
		}

		return null;
	}


	// Update is called once per frame
	void Update () {
	
	}
}
