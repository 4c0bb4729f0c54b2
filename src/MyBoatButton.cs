using UnityEngine;

public class MyBoatButton : MonoBehaviour {
	public GameObject button;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		if (Globals.ships.get() != null != button.activeSelf) {
			button.SetActive(Globals.ships.get() != null);
		}
	}

	public void go() {
		if (Globals.ships.bakeFinished()) {
			MenuManager.instance.goWorldMenu();
		}
	}

	void OnEnable() {
		Update();
	}
}
