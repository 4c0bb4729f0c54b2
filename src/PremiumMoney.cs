/*
 * Holds the coin count, saved through SecurePrefs; the label is rewritten only when the count
 * changed since the last frame.
 */
using UnityEngine;
using UnityEngine.UI;

// The player's coins.
public class PremiumMoney : SaveLoad {

	public static PremiumMoney instance;

	public Text text;

	private int coins;
	/// <summary>
	/// -1 differs from the starting 0, so the first Update writes the label.
	/// </summary>
	private int lastCoins = -1;
	private bool loaded;

	void Awake () {
		instance = this;
	}

	public override void Update () {
		base.Update ();
		if (lastCoins != coins) {
			text.text = Money.getFormated (coins);
			lastCoins = coins;
		}
	}

	public static void add (int total) {
		instance.coins += total;
	}

	public static void remove (int total) {
		if (!canRemove (total)) {
			return;
		}
		instance.coins -= total;
	}

	public static bool canRemove (int total) {
		return instance.coins - total >= 0;
	}

	public override void save () {
		// A save before load would overwrite the stored coins with 0.
		if (!loaded) {
			return;
		}
		SecurePrefs.instance.set ("coins", coins, true);
	}

	public override void load () {
		coins = SecurePrefs.instance.getInt ("coins", coins, true);
		loaded = true;
	}
}
