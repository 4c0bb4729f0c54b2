using UnityEngine;
using UnityEngine.UI;

public class PlatformScroll : MonoBehaviour {
	public bool hidePC;
	public bool hideMobile;

	void Start() {
		bool hide = false;

		hide = hideMobile;
		
		if (hide) {
			ScrollRect r = GetComponent<ScrollRect>();
			Scrollbar b = r.verticalScrollbar;
			r.verticalScrollbar = null;
			b.gameObject.SetActive(false);
		}
	}
	
	void Update () {

	}
}
