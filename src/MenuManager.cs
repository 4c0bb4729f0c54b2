using UnityEngine;

public class MenuManager : MonoBehaviour {
	public static MenuManager instance;

	public GameObject mainMenu;
	public GameObject myBoatMenu;
	public GameObject shopMenu;
	public GameObject fishsMenu;
	public GameObject worldMenu;
	public GameObject optionsMenu;
	public GameObject myMapMenu;
	[Space]
	public SwapMenu shopSwap;
	public SwapMenu fishSwap;
	[Space]
	public GameObject mainScreen;

	bool back = true;

	void Awake(){
		instance = this;
	}

	void Start(){
		Transition.start (mainMenu);
	}

	void Update(){
		if (back && TutorialManager.isFinish () && Input.GetButtonDown ("Cancel")) {
			// The one shown last is on top: a BackHide panel over a screen's back button, a dialog over the panel.
			if (BackHide.isBack () && (!BackButton.isBack () || BackHide.top () > BackButton.top ())) {
				BackHide.back ();
			} else if (BackButton.isBack ()) {
				BackButton.back ();
			}
		}
	}

	public void goMainMenu(){
		go (mainMenu);
	}

	public void goMyBoatMenu(){
		go (myBoatMenu);
	}

	public void goShopMenu(){
		go (shopMenu);
	}

	public void goFishsMenu(){
		go (fishsMenu);
	}

	public void goWorldMenu(){
		go (worldMenu);
	}

	public void goOptionsMenu(){
		go (optionsMenu);
	}

	public void goMyMapMenu(){
		go (myMapMenu);
	}

	// "menu,submenu,pos" with MsgGoManager.go's numbering: 2,7,0 is the shop's page 7 at pos 0.
	public void goDirect(string s){
		string[] p = s.Split (',');
		int menu = int.Parse (p [0]);
		int submenu = int.Parse (p [1]);
		float pos = float.Parse (p [2]);

		switch (menu) {
		case 0: goMainMenu (); break;
		case 1: goMyBoatMenu (); break;
		case 2:
			goShopMenu ();
			shopSwap.set (submenu, pos);
			break;
		case 3:
			goFishsMenu ();
			fishSwap.set (submenu, pos);
			break;
		case 4: goWorldMenu (); break;
		case 5: goOptionsMenu (); break;
		}
	}

	public void enableBack(){
		back = true;
	}

	public void disableBack(){
		back = false;
	}

	public void showMainScreen(){
		mainScreen.SetActive (true);
	}

	public void hideMainScreen(){
		mainScreen.SetActive (false);
	}

	// The screen's own ScreenState says whether entering it shows an interstitial ad.
	void go(GameObject screen){
		ScreenState state = screen.GetComponent<ScreenState> ();
		Transition.Play (screen, state != null && state.interstitial);
	}
}
