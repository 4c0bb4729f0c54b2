/*
 * Mirrors the map's unlock state on every frame through view and lockImage when they are assigned,
 * and opens the map menu only when unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyMapButton : MonoBehaviour {

	public GameObject view;
	public GameObject lockImage;

	void Start () {
		
	}
	
	void Update () {
		if (view != null) {
			view.SetActive(MyMap.instance.isUnlocked());
		}
		if (lockImage != null) {
			lockImage.SetActive(!MyMap.instance.isUnlocked());
		}
	}

	public void press() {
        if (MyMap.instance.isUnlocked()) {
		    MenuManager.instance.goMyMapMenu();
        }
	}
}
