/*
 * Copies a server player's id, nick and fish counts. Ratings are fetched on each call, and
 * getStars averages boat, fish and map: 3, 4 and 5 give 4.
 */
using GameServer;

public class PlayerInfo {
	public string id;
	public string name;
	public int fishWinCount;
	public int fishLoseCount;

	public PlayerInfo (Player p) {
		id = p.id;
		name = p.nick;
		fishWinCount = p.fishWinCount;
		fishLoseCount = p.fishLoseCount;
	}

	public float getStars () {
		return (getBoatStars () + getFishStars () + getMapStars ()) / 3f;
	}

	public float getBoatStars () {
		return Server.Average (id, 0);
	}

	public float getFishStars () {
		return Server.Average (id, 1);
	}

	public float getMapStars () {
		return Server.Average (id, 2);
	}
}
