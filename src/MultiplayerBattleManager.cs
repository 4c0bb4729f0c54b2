/*
 * Holds a multiplayer battle's active flag and both scores for other code; cancel clears active
 * and closes the wait room.
 */
using UnityEngine;

public class MultiplayerBattleManager : MonoBehaviour {
	public static MultiplayerBattleManager instance;

	public GameObject waitRoom;

	[HideInInspector] public bool active;
	[HideInInspector] public int youScore;
	[HideInInspector] public int opponentScore;

	void Awake(){
		instance = this;
	}

	public void cancel(){
		active = false;
		waitRoom.SetActive (false);
	}
}
