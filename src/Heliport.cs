using UnityEngine;

// The place of a boat where a heli stands; AutoLayer gives it its sorting layer and order.
public class Heliport : MonoBehaviour {

	public string layerName;
	public int layer;

	public Heli get () {
		return GetComponentInChildren<Heli> (true);
	}
}
