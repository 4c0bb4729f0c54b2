/*
 * Checks a nickname in order, first length, then characters, then whether it is taken, and shows a
 * message for the first failure; otherwise it creates the player and closes.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class PlayerCreateScreen : MonoBehaviour {
	public InputField nickInput;

	public void confirm() {
		// Accepted lengths are 4 to 19; "abc" is too short and 20 characters is too long.
		if (nickInput.text.Length <= 3) {
			MsgManager.show(TextLang.get("short_name"));
		} else if (nickInput.text.Length >= 20) {
			MsgManager.show(TextLang.get("long_name"));
		} else if (!Regex.IsMatch(nickInput.text, @"^[a-zA-Z_0-9]+$")) {
			MsgManager.show(TextLang.get("invalid_name"));
		} else if (MultiplayerSocial.instance.hasNickName(nickInput.text)) {
			MsgManager.show(TextLang.get("exists_name"));
		} else {
			MultiplayerSocial.instance.createPlayer(nickInput.text);
			gameObject.SetActive(false);
		}
	}

	public void cancel() {
		MultiplayerSocial.instance.cancelCreate();
		gameObject.SetActive(false);
	}
}
