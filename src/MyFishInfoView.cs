/*
 * Shows the player's fish name, points, win and loss tally and value, and rewrites the texts only
 * when the points or the social user's counts change. Setting lastPoints to -1 forces a redraw,
 * which OnEnable and Confirm use. Confirm receives the new name after nameEdit opens the name
 * dialog with this object.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MyFishInfoView : MonoBehaviour {

	public Text nameText;
	public Text pointsText;
	public Text fishStatsText;
	public MoneyView fishValue;

	int lastPoints;
	int lastFishWin;
	int lastFishLose;

	void OnEnable() { 
		lastPoints = -1;
		Update();
	}

	void Update() {
		PlayerInfo p = MultiplayerSocial.instance.getUser();

		if (lastPoints != FishParts.instance.points
			|| (p != null && (lastFishWin != p.fishWinCount || lastFishLose != p.fishLoseCount))) {
			nameText.text = FishParts.instance.name;
			pointsText.text = FishParts.instance.points.ToString();

			// With no user, the tally and the value both show zero instead of the fish's value.
			if (p == null) {
				fishStatsText.text = "<color=#00AA00>"+TextLang.get("fish_win")+": "+0+"</color> \\ <color=#AA0000>"+TextLang.get("fish_lose")+": "+0+"</color>";
				fishValue.Build(false, 0, String.Empty, 0);
			} else {
				fishStatsText.text = "<color=#00AA00>"+TextLang.get("fish_win")+": "+p.fishWinCount+"</color> \\ <color=#AA0000>"+TextLang.get("fish_lose")+": "+p.fishLoseCount+"</color>";
				fishValue.Build(false, FishParts.instance.getFishValue(), String.Empty, 0);
			}

			lastPoints = FishParts.instance.points;
			// The win and loss caches change only while a user exists, so later checks compare
			// against the last known user counts.
			if (p != null) {
				lastFishWin = p.fishWinCount;
				lastFishLose = p.fishLoseCount;
			}
		}
	}

	public void nameEdit() {
		NameCreateManager.show(TextLang.get("fish_write_name"), nameText.text, gameObject);
	}

	public void Confirm(string name) {
		FishParts.instance.name = name;
		lastPoints = -1;
	}
}
