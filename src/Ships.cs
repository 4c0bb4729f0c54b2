/*
 * Owns the instantiated Ship and two slots: index 0 is the player's ship and index 1 a secondary
 * ship read from a binary stream. set loads the ship prefab from Resources and moves it to the
 * main or edit menu, and the main menu starts a bake into the active slot that Update polls. A
 * secondary ship is built by switching SecurePrefs and MapsPersistenceManager to aux data and
 * loading from the stream. Once its bake finishes, Update restores normal data and reloads the
 * player's ship.
 */
using UnityEngine;
using System.IO;

public class Ships : SaveLoad {

	[System.NonSerialized]
	public int[] actualShip = {-1, -1};

	[System.NonSerialized]
	public BakeShipData[] bakeData = new BakeShipData[2];

	public TileObject emptyTile;

	public TileObject shipObject;

	private Ship ship;

	/// <summary>
	/// Slot whose bake Update is waiting on. It is 1 only while a secondary ship is being baked.
	/// </summary>
	private int actualBake = 0;

	private bool loaded;

	/// <summary>
	/// Becomes true when a slot 0 bake finishes, and is cleared each time a new ship is
	/// instantiated.
	/// </summary>
	private bool baked;

	public override void save () {

		if (!loaded) {

			return;
		}

		print ("---Save actual ship");

		SecurePrefs.instance.set ("ActualShip", actualShip [0], false, false);
	}





	public override void load () {

		print ("---Load actual ship");

		// -1 means nothing was saved, and the first available ship is then used instead.
		set (SecurePrefs.instance.getInt ("ActualShip", -1, false, false));

		if (actualShip [0] == -1) {
		
			ShipValues s = ShipsAttrs.firstAvail ();

			if (s != null) {
			
				set (s.id);
			}
		}

		loaded = true;
	}


	public void toMainMenu () {

		print ("---To main menu");

		if (ship != null) {


			ship.gameObject.SetActive (true);
				
			ship.toMainMenu ();
				
			bakeShip ();
				
		} else {
				
			MainCamera.resetSize ();
		}
		
	}

		
	public void toEditMenu () {
			
		print ("---To edit menu");
			
		if (ship != null) {
			
			ship.gameObject.SetActive (true);
				
			ship.toEditMenu ();
		}
		
	}


	public void bakeShip () {

		bakeData [actualBake] = new BakeShipData ();
		bakeData [actualBake].finished = false;
		ship.bake (bakeData [actualBake]);

	}


	public void hideShips () {
	
		if (ship != null) {


			ship.gameObject.SetActive (false);
		}
	}


	public void clearShip () {
		
		if (ship != null) {
			
			
			// Destroyed at once rather than at frame end, and then unused assets are released.
			DestroyImmediate (ship.gameObject);

			Resources.UnloadUnusedAssets ();
		}
	}



	void _set (int s)
	{


		clearShip ();
			
		if (s != -1) {

			print ("---Set actual ship to ship " + s);

			baked = false;
			ship = Instantiate (Resources.Load<GameObject> ("Objects/Ships/" + ShipsAttrs.attrs.shipsAttrs [s].name)).GetComponent<Ship> ();
		
			ship.id = s;

			
			// Passing true keeps the prefab's world position when it is parented here.
			ship.transform.SetParent (transform, true);
							
		}
	}

	public void set (int s) {
		actualShip [0] = s;

		_set (s);
		
		if (ShipScreenManager.isEdit) {
			toEditMenu ();
		} else {
			toMainMenu ();
		}
	}
	

	public void toBinary (BinaryWriter f) {

		// Runs only while both stores are in normal mode.
		if (!MapsPersistenceManager.instance.isNormalMode () || !SecurePrefs.instance.isNormalMode ()) {

			return;
		}


		print ("------------------------------");
		print ("1 -- Converting ship to binary");
		
		// Stream layout is the int32 ship id, then the maps data, then the DataHash. fromBinary
		// reads them in this order. Normal mode is restored at the end.
		SecurePrefs.instance.editAuxData ();
		MapsPersistenceManager.instance.editAuxData ();
		
		
		f.Write (actualShip [0]);
		

		MapPersistence[] maps = ship.GetComponentsInChildren<MapPersistence> ();
		
		foreach (MapPersistence map in maps) {
			
			map.save ();
		}
		
		MapsPersistenceManager.instance.saveMapsData (f);

		
		DataHash hashtable = new DataHash();
		
		SaveLoad[] saves = ship.GetComponentsInChildren<SaveLoad> ();
		
		foreach (SaveLoad save in saves) {
			
			save.saveRaw (hashtable);
		}
		
		hashtable.save (f);
		
		SecurePrefs.instance.editNormalData ();
		MapsPersistenceManager.instance.editNormalData ();
		
	}



	public void fromBinary (BinaryReader f) {
		
		if (!MapsPersistenceManager.instance.isNormalMode () || !SecurePrefs.instance.isNormalMode ()) {
			
			return;
		}

		print ("2 -- Building ship from binary");

		clearShip ();

		// Saves the current ship id into normal data before switching to aux.
		save();
		
		SecurePrefs.instance.editAuxData ();
		MapsPersistenceManager.instance.editAuxData ();
		
		SecurePrefs.instance.set ("ActualShip", f.ReadInt32 (), false, false);
		
		MapsPersistenceManager.instance.fromBinary (MapsPersistenceManager.instance.loadMapsData (f));
		
		SecurePrefs.instance.concatAuxData (DataHash.load (f));

		// load now reads the aux ship id and builds that ship, which leads to a bake unless the
		// edit screen is active.
		load ();
	}


	void returnOriginalShip () {

		// Runs only while at least one store is still in aux data mode.
		if (MapsPersistenceManager.instance.isNormalMode () || SecurePrefs.instance.isNormalMode ()) {
			
			return;
		}
		
		print ("3 -- Return to original ship");

		clearShip ();
		
		SecurePrefs.instance.editNormalData ();
		MapsPersistenceManager.instance.editNormalData ();

		load ();

		print ("----------------------------");
	}
	


	public Ship get () {

		return ship;
	}



	public ShipValues getAttrs () {

		return ShipsAttrs.attrs.shipsAttrs [actualShip[0]];
	}


	public bool bakeFinished () {

		return baked;
	}

	public void setSecShip (int i, BinaryReader f) {
	

		if (f != null) {
			
			// Sends the secondary ship's bake to slot 1. The ship id ends up in actualShip[0]
			// through load, which is why it is copied into slot i.
			actualBake = 1;
			
			fromBinary (f);
			
			actualShip [i] = actualShip [0];
			
		} else {
			
			actualShip [i] = -1;
		}
	}




	public void placeOnMap (MapLayer objects, int shipI, int shipJ, int i) {


		if (objects.validObject (shipObject, shipI, shipJ, 0)) {


			TileObject sh = Instantiate (shipObject.gameObject).GetComponent<TileObject> ();
			sh.originPos = ShipsAttrs.attrs.shipsAttrs [actualShip [i]].originOffset;
			sh.GetComponent<ShipTileObject> ().i = i;
			

			objects.placeObject (sh, shipI, shipJ, 0);

			// Places the object at the tile's point plus half of its cols-by-lines footprint,
			// minus the ship's origin offset.
			sh.transform.position = (Vector3)(objects.tileMap.tileToPoint (shipI, shipJ) + TileSize.width * sh.cols * 0.5f + TileSize.height * sh.lines * 0.5f) - sh.originPos;

		}

	}
	

		
	// Update is called once per frame
	void Update () {
		
		// A finished slot 1 bake resets the slot to 0 and reloads the player's ship. That ship's
		// own bake then lands in slot 0 and sets baked.
		if (!baked && bakeData [actualBake] != null && bakeData [actualBake].finished) {
			
			if (actualBake == 1) {

				actualBake = 0;

				returnOriginalShip ();		
			}
			else {
				baked = true;

				print ("Ships Baked");
			}
		}
	}



}
