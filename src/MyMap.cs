/*
 * Stores the player's map name and, once the star rank reaches minRank, shows an unlock message on
 * every frame until Ok records that it was seen.
 */
using UnityEngine;

public class MyMap : SaveLoad {
	public static MyMap instance;
	[System.NonSerialized]
	public string name;

	public int minRank = 2;

	bool loaded;

	void Awake(){
		instance = this;
	}

	public override void Update ()
	{
		base.Update ();
		if (!MultiplayerSocial.instance.isView ()) {
			if (isUnlocked () && SecurePrefs.instance.getInt ("my_map_msg", 0, true, true) == 0) {
				MsgManager.show (TextLang.get ("my_map_unlocked"), this.gameObject);
			}
		}
	}

	void Ok(){
		SecurePrefs.instance.set ("my_map_msg", 1, true, true);
	}

	public bool isUnlocked(){
		return (Stars.instance.rank >= minRank);
	}

	public override void save(){
		if (!loaded) {
			return;
		}
		SecurePrefs.instance.set ("my_map_name", name);
	}

	public override void load(){
		// A missing key gives the name Untitled.
		name = SecurePrefs.instance.getString ("my_map_name", "Untitled");
		loaded = true;
	}
}
