/*
 * Fills one leaderboard row from a PlayerInfo, showing the star total chosen by the sort mode and
 * a one-based rank, and opens that player's view on request.
 */
using UnityEngine;
using UnityEngine.UI;

public class DataCloudItem : MonoBehaviour{
	public Text numberText;
	public Text nameText, starsText;
	public Text boatStarsText, fishStarsText, mapStarsText;
	public GameObject viewButton;
	PlayerInfo info;

	public void build(PlayerInfo info, int sortMode, int index, bool showViewButton = true){
		this.info = info;
		nameText.text = info.name;
		// Modes 0, 1 and 5 show overall stars and 2–4 show boat, fish and map stars; any other
		// mode leaves starsText unchanged.
		switch(sortMode){
			case 0:
			case 1:
			case 5:
				starsText.text = info.getStars().ToString("F1");
				break;
			case 2:
				starsText.text = info.getBoatStars().ToString("F1");
				break;
			case 3:
				starsText.text = info.getFishStars().ToString("F1");
				break;
			case 4:
				starsText.text = info.getMapStars().ToString("F1");
				break;
		}
		// The index is zero-based, so index 0 shows "1°".
		numberText.text = (index+1).ToString() + "°";
		viewButton.SetActive(showViewButton);
	}

	public void view(){
		MultiplayerSocial.instance.startViewUser(info);
	}
}
