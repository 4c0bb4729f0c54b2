/*
 * Shows the current map NPC's dialog button and its new-mission marker only when that NPC has a
 * mission and the tutorial is finished.
 */
using UnityEngine;

public class DialogButton : MonoBehaviour 
{
	public GameObject dialogNew;

	private void OnEnable()
	{
		// Refreshes at once on enable instead of waiting for the next frame.
		Update ();
	}

	private void Update()
	{
		Map map = Globals.maps.getActual ();

		bool anyMission = Globals.npcs.anyMission (map.NPC) && TutorialManager.isFinish();

		GetComponent <Collider2D>().enabled = anyMission;

		if (dialogNew.activeSelf != anyMission) 
		{
			dialogNew.SetActive (anyMission);
		}
	}

	private void OnClick()
	{
		MissionScreen.show (this);
	}
}
