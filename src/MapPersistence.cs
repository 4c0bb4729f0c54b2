/*
 * Stores the saveable objects of a tile map layer as flat SecurePrefs keys under the prefix
 * preName. The count is kept in "preName.n=" and each object's fields in "preName,index.field=".
 * save writes these keys and load reads them back to place objects on the layer. toBinary and
 * fromBinary convert between the keys and a compact stream, while copy and delete work on the same
 * key set. save does nothing until load has run, so a layer that was never loaded cannot overwrite
 * stored data.
 */
using UnityEngine;
using System.Collections.Generic;

using System.IO;


[System.Serializable]
public class TilePlace {

	public int i;
	public int j;
	public int r;

	public TileObject tile;

}


public class MapPersistence : SaveLoad {
	

	public TileMapLayer map;

	public string preName;
	
	/// <summary>
	/// Set only at the end of load, and save checks it before writing.
	/// </summary>
	private bool loaded;
	
	public override void save () {
		
		if (!loaded) {
			
			return;
		}
		
		List<TileObject> objects = map.getObjects ();




		// The first pass counts saveable objects so that n matches the dense indices of the second
		// pass. For example, objects [A saveable, B not, C saveable] give n=2, with A at index 0
		// and C at index 1.
		int size = 0;

		for (int i = 0; i < objects.Count; i++) {
		
			if (!objects [i].canSave) {

				continue;
			}

			size++;
		}



		SecurePrefs.instance.set (preName+".n=", size, false, true);

			
		int c = 0;

		for (int i = 0; i < objects.Count; i++) {
			
			if (!objects [i].canSave) {
				
				continue;
			}



			SecurePrefs.instance.set (preName+","+c+".name=", objects[i].name, false, true);
				
			// The object's i is stored as y and its j as x. load passes y before x back into
			// validObject and placeObject, so the two must stay in matching order.
			SecurePrefs.instance.set (preName+","+c+".y=", objects[i].i, false, true);
			SecurePrefs.instance.set (preName+","+c+".x=", objects[i].j, false, true);
			SecurePrefs.instance.set (preName+","+c+".rotation=", objects[i].rotation, false, true);

			SecurePrefs.instance.set (preName+","+c+".r=", objects[i].getBaseColor ().r, false, true);
			SecurePrefs.instance.set (preName+","+c+".g=", objects[i].getBaseColor ().g, false, true);
			SecurePrefs.instance.set (preName+","+c+".b=", objects[i].getBaseColor ().b, false, true);
	
			c++;
		}


		// The prefs keys are written first, because conversion to binary reads them.
		MapsPersistenceManager.instance.toBinary (preName);

		
	}
	
	public override void load () {


		// A missing count defaults to 0, so an unsaved layer loads nothing.
		int size = SecurePrefs.instance.getInt (preName+".n=", 0, false, true);
	

		for (int i = 0; i < size; i++) {
			
			
			string name = SecurePrefs.instance.getString (preName+","+i+".name=", string.Empty, false, true);

			int x =  SecurePrefs.instance.getInt (preName+","+i+".x=", false, true);

			int y =  SecurePrefs.instance.getInt (preName+","+i+".y=", false, true);

			int r =  SecurePrefs.instance.getInt (preName+","+i+".rotation=", false, true);

			Color color = new Color (SecurePrefs.instance.getFloat (preName+","+i+".r=", false, true), SecurePrefs.instance.getFloat (preName+","+i+".g=", false, true), SecurePrefs.instance.getFloat (preName+","+i+".b=", false, true));

			ItemAttrs item = ItemsAttrs.get (name);
			
			// Names that resolve to no item, including the empty default, are skipped.
			if (!item.none) {
				
				// Placement is checked against the prefab before anything is instantiated. If the
				// spot is invalid, the item's count goes up by one instead, so the object is not
				// lost.
				if (map.validObject (item.o.GetComponent<TileObject> (), y, x, r)) {
					

					TileObject tile = Instantiate (item.o.gameObject).GetComponent<TileObject>();

					tile.setBaseColor (color);
					map.placeObject (tile, y, x, r, item.o.GetComponent<TileObject> ());
				} else {
					
					item.count++;
				}
			}
		}


		loaded = true;

	}

	/// <summary>
	/// Stream layout is an int32 count, then for each object: name string, int16 x, int16 y,
	/// rotation byte, and red, green and blue bytes. fromBinary must read back in exactly this
	/// order.
	/// </summary>
	public static void toBinary (BinaryWriter f, string preName) {

		int c = SecurePrefs.instance.getInt (preName+".n=", 0, false, true);
		
		f.Write (c);
		
		for (int i = 0; i < c; i++) {
			
			f.Write (SecurePrefs.instance.getString (preName+","+i+".name=", string.Empty, false, true));
			
			// Casting to short and byte keeps only the low bits, so x and y must fit in
			// -32768..32767 and rotation in 0..255 to round-trip.
			f.Write ((short)SecurePrefs.instance.getInt (preName+","+i+".x=", false, true));

			f.Write ((short)SecurePrefs.instance.getInt (preName+","+i+".y=", false, true));

			f.Write ((byte)SecurePrefs.instance.getInt (preName+","+i+".rotation=", false, true));

			// Converting to Color32 quantizes each channel to a byte, so colours survive the round
			// trip only to about 1/255 precision.
			Color32 color = new Color (SecurePrefs.instance.getFloat (preName+","+i+".r=", false, true), SecurePrefs.instance.getFloat (preName+","+i+".g=", false, true), SecurePrefs.instance.getFloat (preName+","+i+".b=", false, true));
			f.Write (color.r);
			f.Write (color.g);
			f.Write (color.b);
		}
	}
	public static void fromBinary (BinaryReader f, string preName) {
		
		int c = f.ReadInt32 ();
		
		SecurePrefs.instance.set (preName+".n=", c, false, true);
		
		
		for (int i = 0; i < c; i++) {
			
			SecurePrefs.instance.set (preName+","+i+".name=", f.ReadString (),false, true);
			
			SecurePrefs.instance.set (preName+","+i+".x=", (int)f.ReadInt16 (), false, true);

			SecurePrefs.instance.set (preName+","+i+".y=", (int)f.ReadInt16 (), false, true);

			SecurePrefs.instance.set (preName+","+i+".rotation=", (int)f.ReadByte (), false, true);

			// Alpha is not stored, so it is fixed at 255 and converted back to 0..1 floats.
			Color color = new Color32 (f.ReadByte (), f.ReadByte (), f.ReadByte (), 255);

			SecurePrefs.instance.set (preName+","+i+".r=", color.r, false, true);

			SecurePrefs.instance.set (preName+","+i+".g=", color.g, false, true);

			SecurePrefs.instance.set (preName+","+i+".b=", color.b, false, true);
		}
	}

	/// <summary>
	/// Copies every key of the source prefix to the target prefix, using the source count, with the
	/// same types the save path writes.
	/// </summary>
	public static void copy (string preName, string preName2) {


		int c = SecurePrefs.instance.getInt (preName+".n=", 0, false, true);


		SecurePrefs.instance.set (preName2+".n=", c, false, true);
		
		for (int i = 0; i < c; i++) {

			SecurePrefs.instance.set (preName2+","+i+".name=", SecurePrefs.instance.getString (preName+","+i+".name=", false, true), false, true);

			SecurePrefs.instance.set (preName2+","+i+".y=", SecurePrefs.instance.getInt (preName+","+i+".y=", false, true), false, true);
			SecurePrefs.instance.set (preName2+","+i+".x=", SecurePrefs.instance.getInt (preName+","+i+".x=", false, true), false, true);
			SecurePrefs.instance.set (preName2+","+i+".rotation=", SecurePrefs.instance.getInt (preName+","+i+".rotation=", false, true), false, true);

			SecurePrefs.instance.set (preName2+","+i+".r=", SecurePrefs.instance.getFloat (preName+","+i+".r=", false, true), false, true);
			SecurePrefs.instance.set (preName2+","+i+".g=", SecurePrefs.instance.getFloat (preName+","+i+".g=", false, true), false, true);
			SecurePrefs.instance.set (preName2+","+i+".b=", SecurePrefs.instance.getFloat (preName+","+i+".b=", false, true), false, true);


		}
	}

	public static void delete (string preName) {
		
		
		// The count is read before its key is deleted, because it gives the number of indexed key
		// groups to remove.
		int c = SecurePrefs.instance.getInt (preName+".n=", 0, false, true);
		
		
		SecurePrefs.instance.deleteKey (preName+".n=", false);
		
		for (int i = 0; i < c; i++) {


			SecurePrefs.instance.deleteKey (preName+","+i+".name=", false);
			
			SecurePrefs.instance.deleteKey (preName+","+i+".y=", false);
			SecurePrefs.instance.deleteKey (preName+","+i+".x=", false);
			SecurePrefs.instance.deleteKey (preName+","+i+".rotation=", false);
			
			SecurePrefs.instance.deleteKey (preName+","+i+".r=", false);
			SecurePrefs.instance.deleteKey (preName+","+i+".g=", false);
			SecurePrefs.instance.deleteKey (preName+","+i+".b=", false);

		}
	}
}
