using UnityEngine;
using System.IO;
using System.Collections.Generic;
using GameServer;

public class MultiplayerSocial : SaveLoad {
	public static MultiplayerSocial instance;

	// The players list: one DataCloudItem (a clone of itemBase) per other player under list, the
	// best rated first.
	public GameObject playersScreen;
	public DataCloudItem itemBase;
	public Transform list;

	string userId;
	PlayerInfo viewUser;
	bool loaded;

	void Awake(){
		instance = this;
	}

	public bool isView(){
		return viewUser != null;
	}

	public PlayerInfo getUser(){
		Player p = Server.Get (userId);
		return p == null ? null : new PlayerInfo (p);
	}

	public PlayerInfo getViewUser(){
		return viewUser;
	}

	public bool hasNickName(string nick){
		return Server.HasNick (nick);
	}

	public void createPlayer(string nick){
		Player p = Server.Register (nick);
		if (p == null) {
			return;
		}
		userId = p.id;
		save ();
		// Only an own boat is uploaded: Ships.toBinary writes the shown one, and only in normal mode.
		if (Globals.ships.get () == null || isView ()) {
			return;
		}

		MemoryStream stream = new MemoryStream ();
		BinaryWriter writer = new BinaryWriter (stream);
		Globals.ships.toBinary (writer);
		writer.Flush ();
		Server.Upload (userId, stream.ToArray ());
	}

	// Nothing is registered before createPlayer: closing the create screen leaves no player.
	public void cancelCreate(){
	}

	public void startViewUser(PlayerInfo p){
		byte[] boat = Server.Download (p.id);
		if (boat == null) {
			return;
		}

		SaveLoad.saveAll ();
		Globals.ships.fromBinary (new BinaryReader (new MemoryStream (boat)));
		viewUser = p;

		playersScreen.SetActive (false);
		MenuManager.instance.goMainMenu ();
	}

	// The back button of the view's HUD: the own boat again, in normal mode, with the own data as
	// it was saved when the view started, but for what ran on meanwhile.
	public void endView(){
		Globals.ships.clearShip ();
		// A shown own map would load its layout a second time in reloadAll: it is hidden first.
		Globals.maps.exitMap ();
		SecurePrefs.instance.editNormalData ();
		MapsPersistenceManager.instance.editNormalData ();
		viewUser = null;
		// The votes given, the time and the fish prices that ran on while viewing are own data:
		// written to the normal store before the reload.
		VoteManager.instance.save ();
		FindObjectsOfType<TimeSystem> () [0].save ();
		FindObjectsOfType<StockManager> () [0].save ();
		SaveLoad.reloadAll ();

		MenuManager.instance.goMainMenu ();
	}

	public bool vote(int boat, int fish, int map){
		if (VoteManager.instance.isVoted (viewUser.id)) {
			return false;
		}
		Server.Vote (viewUser.id, boat, fish, map);
		VoteManager.instance.vote (viewUser.id);
		return true;
	}

	public void showPlayers(){
		playersScreen.SetActive (true);

		while (list.childCount > 0) {
			DestroyImmediate (list.GetChild (0).gameObject);
		}

		List<PlayerInfo> players = new List<PlayerInfo> ();
		foreach (Player p in Server.Players) {
			if (p.id != userId) {
				players.Add (new PlayerInfo (p));
			}
		}
		players.Sort ((a, b) => b.getStars ().CompareTo (a.getStars ()));

		for (int i = 0; i < players.Count; i++) {
			GameObject o = Instantiate (itemBase.gameObject);
			o.transform.SetParent (list, true);
			o.transform.localScale = Vector3.one;
			o.SetActive (true);
			o.GetComponent<DataCloudItem> ().build (players [i], 0, i);
		}
	}

	public override void save(){
		if (!loaded) {
			return;
		}
		SecurePrefs.instance.set ("multiplayer_id", userId);
	}

	public override void load(){
		userId = SecurePrefs.instance.getString ("multiplayer_id", string.Empty);
		loaded = true;
	}
}
