using UnityEngine;

public class MapsManager : MonoBehaviour {
	
		public void enter(int k) {
				Globals.maps.showMap (k);
		}
		
		public void OnEnable() {
				// Enabling the map screen closes any open spot and hides the boat view, so the map
				// always starts from an empty state.
				Globals.maps.exitMap();
				Globals.ships.hideShips();
		}
		void OnDisable() {
		
		}
		// Use this for initialization
		void Start () {
		}
		
	// Update is called once per frame
	void Update () {
		
		}
}
