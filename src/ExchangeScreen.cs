/*
 * build opens the screen for one ExchangeButton: it shows that NPC's sprite and name, lists its
 * offers, hides the map buttons and moves the camera to it. Each offer clones offerBase and puts a
 * fishBase clone under it for every wanted fish. trade takes the fish, grants the item, shows the
 * reward and lists the offers again. Update notices the screen going inactive and gives back the
 * camera and the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExchangeScreen : MonoBehaviour {
	public static ExchangeScreen instance;

	public GameObject screen;
	public Image NPCImage;
	public Text nameText;
	[Space]
	public Transform offersView;
	// The offer template: the item's view (an OrbItem) with its trade Button; each offer is a clone
	// of it, with the wanted fish (clones of fishBase) under it.
	public OrbItem offerBase;
	public MissionFish fishBase;

	ExchangeButton exchange;
	bool active;

	void Awake(){
		instance = this;
	}

	// Closing by hide() (the back key presses the Close button) lands here.
	void Update(){
		// active makes this restore run once per close, not every frame the screen stays hidden.
		if (!screen.activeSelf && active) {
			active = false;
			MainCamera.unlockMove ();
			MapScreen.showButtons ();
		}
	}

	public void build(ExchangeButton exchange){
		this.exchange = exchange;
		screen.SetActive (true);
		active = true;
		NPCImage.sprite = exchange.sprite;
		nameText.text = exchange.npcName;
		fill ();
		MapScreen.hideButtons ();
		MainCamera.moveToPos (exchange.transform.position);
	}

	void fill(){
		// DestroyImmediate is needed because Destroy waits for the frame's end, so childCount
		// would not drop and the loop would not end.
		while (offersView.childCount > 0) {
			DestroyImmediate (offersView.GetChild (0).gameObject);
		}
		foreach (ExchangeAttrs a in exchange.attrs) {
			OrbItem o = Instantiate (offerBase);
			o.name = a.itemName;
			o.transform.SetParent (offersView, true);
			o.transform.localScale = Vector3.one;
			o.gameObject.SetActive (true);
			foreach (MissionFishAttr f in a.fishes) {
				GameObject fo = Instantiate (fishBase.gameObject);
				fo.transform.SetParent (o.transform, true);
				fo.transform.localScale = Vector3.one;
				fo.SetActive (true);
				fo.GetComponent<MissionFish> ().set (f);
			}
			o.GetComponentInChildren<Button> ().onClick.AddListener (() => trade (a));
		}
	}

	void trade(ExchangeAttrs a){
		// Every requirement is checked before any is processed, so a failed trade takes no fish at
		// all.
		foreach (MissionFishAttr f in a.fishes) {
			if (!f.valid ()) {
				Sounds.PlayBuySellFailed ();
				return;
			}
		}
		foreach (MissionFishAttr f in a.fishes) {
			f.process ();
		}
		ItemsAttrs.get (a.itemName).add (1);

		MissionRewardAttr r = new MissionRewardAttr ();
		r.itemName = a.itemName;
		r.itens = 1;
		RewardScreen.show (TextLang.get ("earned"), r, Color.white, Color.black);

		// The offers are built again so the fish views show the state after the trade.
		fill ();
	}

	public void hide(){
		screen.SetActive (false);
	}
}
