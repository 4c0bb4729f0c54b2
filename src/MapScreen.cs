using UnityEngine;

public class MapScreen : MonoBehaviour {
	public GameObject buttons;

	static MapScreen m;

	void Awake(){
		m = this;
	}

	public static void hideButtons(){
		m.buttons.SetActive (false);
	}

	public static void showButtons(){
		m.buttons.SetActive (true);
	}
}
