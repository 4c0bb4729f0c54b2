/*
 * Shows the mission of the NPC on the map shown now. show records that NPC, opens the panel,
 * builds it, hides the map buttons and moves the camera to the pressed button. Update gives the
 * buttons and camera back once it finds the panel closed. complete pays out only while the NPC's
 * mission is valid, and another swaps the mission and rebuilds the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionScreen : MonoBehaviour {
	public GameObject screen;
	public Image NPCImage;
	public Text nameText;
	public Text text;
	public Text secText;
	[Space]
	public Transform fishsView;
	public MissionFish fishBase;
	[Space]
	public NauticalLife.Reward reward;

	static MissionScreen instance;
	int npc;
	bool active;

	void Awake(){
		instance = this;
	}

	// Closing by hide() (the back key presses the Close button) lands here.
	void Update(){
		if (!screen.activeSelf && active) {
			active = false;
			MainCamera.unlockMove ();
			MapScreen.showButtons ();
		}
	}

	public static void show(DialogButton b){
		instance.npc = Globals.maps.getActual ().NPC;
		instance.screen.SetActive (true);
		instance.active = true;
		instance.build ();
		MapScreen.hideButtons ();
		MainCamera.moveToPos (b.transform.position);
	}

	void build(){
		NPC n = Globals.npcs.npcs [npc];
		MissionAttrs mission = Globals.npcs.getMission (npc);

		NPCImage.sprite = n.sprite;
		nameText.text = n.name;
		text.text = mission.text.get ();
		secText.text = mission.secText.get ();

		// DestroyImmediate lowers childCount at once, so this loop ends; Destroy would keep the
		// child until the frame ends and the loop would never stop.
		while (fishsView.childCount > 0) {
			DestroyImmediate (fishsView.GetChild (0).gameObject);
		}
		foreach (MissionFishAttr f in mission.fishs) {
			GameObject o = Instantiate (fishBase.gameObject);
			o.transform.SetParent (fishsView, true);
			o.transform.localScale = Vector3.one;
			o.SetActive (true);
			o.GetComponent<MissionFish> ().set (f);
		}

		reward.build (mission.reward);
	}

	public void complete(){
		if (Globals.npcs.valid (npc)) {
			// The reward is read before process runs, so RewardScreen shows what was read for this
			// mission whatever process changes.
			MissionRewardAttr r = Globals.npcs.getMission (npc).reward;
			Globals.npcs.process (npc);
			RewardScreen.show (TextLang.get ("earned"), r, Color.white, Color.black);
			hide ();
		} else {
			Sounds.PlayBuySellFailed ();
		}
	}

	public void another(){
		Globals.npcs.anotheMission (npc);
		build ();
	}

	public void hide(){
		screen.SetActive (false);
	}
}
