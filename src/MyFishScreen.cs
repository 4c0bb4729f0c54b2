using UnityEngine;

public class MyFishScreen : MonoBehaviour {
	public static MyFishScreen instance;
	public GameObject screen;

	void Awake() {
		instance = this;
	}

	// Update is called once per frame
	void Update () {
	}

	public void show() {
		screen.SetActive(true);
	}

	public void hide() {
		screen.SetActive(false);
	}
}
