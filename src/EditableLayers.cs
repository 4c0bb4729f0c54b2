using UnityEngine;

public class EditableLayers : MonoBehaviour {

	private EditableLayer[] layers = new EditableLayer[3];

	private static EditableLayers e;

	private bool dirt;

	void Awake () {

		e = this;
	}

	public static void add (EditableLayer l) {
	
		e.layers [l.i] = l;

		e.dirt = true;
	}

	public static void remove (EditableLayer l) {

		e.layers [l.i] = null;

		e.dirt = true;
	}

	public static EditableLayer[] get () {
		
		return e.layers;
	}


	public static bool isDirt () {
	
		if (e.dirt) {

			e.dirt = false;
			return true;
		}

		return false;

	}


	public static TileMap getMap () {

		foreach (EditableLayer l in e.layers) {
		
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
