using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ExchangeScreen : MonoBehaviour {
	public static ExchangeScreen instance;

	public GameObject screen;
	public Image NPCImage;
	public Text nameText;
	[Space]
	public Transform offersView;
	// The offer template and its parts: the item's image and name, the parent of the wanted fish
	// and the trade button. Each offer is a clone of offerBase; the parts are found in the clone
	// at the places they hold in the template.
	public GameObject offerBase;
	public Image offerImage;
	public Text offerName;
	public Transform offerFishs;
	public Button offerButton;
	public MissionFish fishBase;

	ExchangeButton b;
	bool active;

	void Awake(){
		instance = this;
	}

	// Closing by hide() or by the back key (BackHide) lands here.
	void Update(){
		if (!screen.activeSelf && active) {
			active = false;
			MainCamera.unlockMove ();
			MapScreen.showButtons ();
		}
	}

	public void build(ExchangeButton b){
		this.b = b;
		screen.SetActive (true);
		active = true;
		NPCImage.sprite = b.sprite;
		nameText.text = b.npcName;
		fill ();
		MapScreen.hideButtons ();
		MainCamera.moveToPos (b.transform.position);
	}

	void fill(){
		while (offersView.childCount > 0) {
			DestroyImmediate (offersView.GetChild (0).gameObject);
		}
		foreach (ExchangeAttrs a in b.attrs) {
			ItemAttrs item = ItemsAttrs.get (a.itemName);
			GameObject o = Instantiate (offerBase);
			o.transform.SetParent (offersView, true);
			o.transform.localScale = Vector3.one;
			o.SetActive (true);

			part (o, offerImage).sprite = item.spriteUI;
			part (o, offerName).text = item.showName.get ();
			Transform fishs = part (o, offerFishs);
			foreach (MissionFishAttr f in a.fishes) {
				GameObject fo = Instantiate (fishBase.gameObject);
				fo.transform.SetParent (fishs, true);
				fo.transform.localScale = Vector3.one;
				fo.SetActive (true);
				fo.GetComponent<MissionFish> ().set (f);
			}
			part (o, offerButton).onClick.AddListener (() => trade (a));
		}
	}

	void trade(ExchangeAttrs a){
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

		fill ();
	}

	public void hide(){
		screen.SetActive (false);
	}

	T part<T>(GameObject clone, T templatePart) where T : Component {
		List<int> path = new List<int> ();
		for (Transform t = templatePart.transform; t != offerBase.transform; t = t.parent) {
			path.Insert (0, t.GetSiblingIndex ());
		}
		Transform c = clone.transform;
		foreach (int i in path) {
			c = c.GetChild (i);
		}
		return c.GetComponent<T> ();
	}
}
