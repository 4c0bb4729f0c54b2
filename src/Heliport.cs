/*
 * get returns the first Heli on it or its children, inactive included.
 */
using UnityEngine;

public class Heliport : MonoBehaviour {

	public string layerName;
	public int layer;

	public Heli get () {
		return GetComponentInChildren<Heli> (true);
	}
}
