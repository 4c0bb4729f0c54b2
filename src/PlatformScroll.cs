/*
 * With hideMobile set, detaches the ScrollRect's vertical scrollbar at Start and hides its object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlatformScroll : MonoBehaviour {
	public bool hidePC;
	public bool hideMobile;

	void Start() {
		if (hideMobile) {
			ScrollRect r = GetComponent<ScrollRect>();
			Scrollbar b = r.verticalScrollbar;
			r.verticalScrollbar = null;
			b.gameObject.SetActive(false);
		}
	}
	
	void Update () {

	}
}
