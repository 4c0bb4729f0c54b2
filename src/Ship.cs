/*
 * Represents a ship made of floors and an optional heliport. bake stops the Swing motion and
 * stores a bake request, which Update carries out once every floor's tile map, and the heliport's
 * heli if one exists, report loaded. After baking it clears the request and turns the swing back
 * on. toMainMenu and toEditMenu switch floor and child visibility for each screen.
 */
using UnityEngine;



public class Ship : MonoBehaviour {


	public ShipFloor[] floors;

	public float cameraSize;

	public int[] floorsLayout;
	public int id;
	
	public Heliport heliport;

	[HideInInspector]
	public BakeShipData bakeData;

	// Use this for initialization
	void Start () {
	
	}
		
	// Update is called once per frame
	void Update () {

		// Baking is deferred until resources are loaded, so the capture includes every tile.
		if (bakeData != null && resLoaded ()) {

			BakeShip.bake (this, bakeData);

			bakeData = null;

			enableSwing ();
		}
	}


	public bool resLoaded () {
	
		for (int i = 0; i < floors.Length; i++) {

			if (!floors [i].loaded ()) {

				return false;
			}
		}


		if (heliport != null && heliport.get () != null && !heliport.get ().loaded ()) {

			return false;
		}



		return true;
	}



	public void setFloor (int f) {

		for (int i = 0; i < floors.Length; i++) {

			floors [i].gameObject.SetActive (false);
		}

		// Hides every floor, then shows only index f, which must be in range.
		floors [f].gameObject.SetActive (true);
	}


	void enableSwing () {


		Swing swing = GetComponent<Swing> ();

		swing.enabled = true;

	}

	void disableSwing () {

		Swing swing = GetComponent<Swing> ();
		
		swing.enabled = false;

		// Resetting after disabling returns the ship to rest before a capture or edit.
		swing.reset ();


	}




	public void toMainMenu () {


		disableSwing ();


		for (int i = 0; i < floors.Length; i++) {
			
			floors [i].gameObject.SetActive (true);
			
			floors [i].showAll ();
		}
		

		HideInEdit[] hideInEdits = GetComponentsInChildren<HideInEdit> (true);

		foreach(HideInEdit hideInEdit in hideInEdits) {
		
			hideInEdit.gameObject.SetActive (true);
		}
		MainCamera.setSize (cameraSize);

		MainCamera.teleport (getBounds ().center);
	}




	public void bake (BakeShipData bakeData) {
		
		disableSwing ();

		this.bakeData = bakeData;
	}






	public void toEditMenu () {
		
		disableSwing ();

		for (int i = 0; i < floors.Length; i++) {
			
			floors [i].showInEdit ();
		}
		
	}



	public Heli getHeli () {

		if (heliport != null) {
		
			return heliport.get ();
		}

		return null;

	}

	public bool hasHeliport () {

		return heliport != null;
	}


	public Bounds getBounds () {
		
		// A size of negative infinity makes an inverted box, so the first Encapsulate takes that
		// renderer's bounds exactly. With no sprite renderers, the inverted box is returned
		// unchanged.
		Bounds r = new Bounds (Vector3.zero, Vector3.one * float.NegativeInfinity);

		SpriteRenderer[] renderers = GetComponentsInChildren<SpriteRenderer>();

		foreach (SpriteRenderer rend in renderers) {
		
			r.Encapsulate(rend.bounds);
		}

		return r;
	}
}
