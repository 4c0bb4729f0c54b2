/*
 * Each time the screen is enabled, rebuilds one floor button per sub-floor of the boat in use and
 * selects floor 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class MyBoatManager : MonoBehaviour {

	public FloorButton floorButton;
	public Transform floorButtons;

	List<FloorButton> buttons = new List<FloorButton> ();

	// One button per floor: a level with several sub-floors gets 1A, 1B..., a single one its name.
	void OnEnable () {
		foreach (FloorButton b in buttons) {
			Destroy (b.gameObject);
		}
		buttons.Clear ();

		Ship ship = Globals.ships.get ();
		int f = 0;
		for (int i = 0; i < ship.floorsLayout.Length; i++) {
			for (int j = 0; j < ship.floorsLayout [i]; j++) {
				FloorButton b = Instantiate (floorButton);
				b.transform.SetParent (floorButtons, false);
				b.gameObject.SetActive (true);
				b.build (i, j, ship.floorsLayout [i] == 1);
				// b.i counts buttons across all levels: floorsLayout {2,1} gives buttons 0 and 1
				// for level 0 and button 2 for level 1.
				b.i = f++;
				b.name = floorButton.name + b.i;
				b.myCastle = this;
				buttons.Add (b);
			}
		}

		setFloor (0);
	}

	public void setFloor (int f) {
		Globals.ships.get ().setFloor (f);
	}
}
