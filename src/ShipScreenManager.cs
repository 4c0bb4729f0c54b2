/*
 * While the screen is enabled, isEdit is set and the ships show the edit view; disabling undoes
 * both.
 */
using UnityEngine;

public class ShipScreenManager : MonoBehaviour {

	public static bool isEdit;

	void OnEnable () {
		isEdit = true;
		Globals.ships.toEditMenu ();
	}

	void OnDisable () {
		isEdit = false;
		Globals.ships.toMainMenu ();
	}
}
