/*
 * Shows the nick once a player is registered and the create button until then. build compares
 * before each change, so the calls it gets every frame touch the UI only when something differs.
 */
using UnityEngine;
using UnityEngine.UI;

public class NickNameManager : MonoBehaviour {
	public static NickNameManager instance;

	public GameObject view;
	public GameObject nickView;
	public Text nickText;
	public GameObject createButton;

	void Awake(){
		instance = this;
	}

	// Follows a player created while the view is shown (PlayerCreateScreen).
	void Update(){
		if (view.activeSelf) {
			build ();
		}
	}

	public void show(){
		view.SetActive (true);
		build ();
	}

	public void hide(){
		view.SetActive (false);
	}

	void build(){
		PlayerInfo p = MultiplayerSocial.instance.getUser ();
		if (nickView.activeSelf != (p != null)) {
			nickView.SetActive (p != null);
		}
		if (createButton.activeSelf != (p == null)) {
			createButton.SetActive (p == null);
		}
		if (p != null && nickText.text != p.name) {
			nickText.text = p.name;
		}
	}
}
