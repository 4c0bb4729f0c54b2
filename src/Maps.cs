using UnityEngine;

public class Maps : MonoBehaviour {

	public Map[] maps;
	public Map myMap;

	private Map actual;

	public Map getActual () {
		return actual;
	}

	// The values of the fishing map whose Map.name is name; null when no map has it.
	public MapValues get (string name) {
		foreach (Map m in maps) {
			if (m.name == name) {
				return m.GetComponent<MapValues> ();
			}
		}
		return null;
	}

	public void showMap (int k) {
		show (maps [k]);
	}

	public void showMap () {
		show (myMap);
	}

	public void exitMap () {
		if (actual != null) {
			actual.gameObject.SetActive (false);
		}
		actual = null;
	}

	void show (Map m) {
		foreach (Map map in maps) {
			map.gameObject.SetActive (false);
		}
		myMap.gameObject.SetActive (false);

		actual = m;
		m.gameObject.SetActive (true);
	}
}
