/*
 * Static calls toggle the buttons of the MapScreen whose Awake ran last.
 */
using UnityEngine;

public class MapScreen : MonoBehaviour {
	public GameObject buttons;

	static MapScreen instance;

	void Awake(){
		instance = this;
	}

	public static void hideButtons(){
		instance.buttons.SetActive (false);
	}

	public static void showButtons(){
		instance.buttons.SetActive (true);
	}
}
