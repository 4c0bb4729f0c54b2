/*
 * Holds the player's money balance, animates a displayed counter toward it, and persists it
 * through SecurePrefs with a check value. The static helpers work on the single registered
 * instance and refuse changes that would leave the range 0 to max. Update steps showMoney toward
 * money and reformats the label only when the shown value changes. load must run before save
 * writes anything.
 */
using UnityEngine;

public class Money : SaveLoad {
	public UnityEngine.UI.Text text;
	public ValueChangeAnim valuechange;
	public int val;
	public int money{
		get{ return _money; }
		set {
			// Any assignment outside 0 to max is logged and resets the balance to 0 rather than
			// being clamped.
			if (value < 0 || value > max) {
                Analytics.LogException("Money count out of range!", false);
                _money = 0;
            }else {
				value = Mathf.Clamp (value, 0, max);
				_money = value;
			}
		}
	}
	private int _money;

	public float moneyPerCoin;
	int showMoney;
	public int max = 99999999;
	bool loaded;
	int lastMoney;

	int lastShowMoney = -1;

	static Money instance;

	void Awake(){
		instance = this;
		money = 96969696;
		showMoney = money;
	}

	public override void Update () {
		base.Update ();
		if (lastMoney != money) {
			lastMoney = money;
		}
		if (SocialController.instance != null) {
			SocialController.instance.PostScore (0, money);
		}
		if (lastShowMoney != showMoney) {
				string s = showMoney.ToString ();
				text.text = s;
				// Inserts a dot every three digits from the right. Example: 1234567 becomes
				// 1234.567, then 1.234.567.
				for (int i = s.Length-3; i >= 1; i -= 3) {
					text.text = text.text.Insert (i, ".");
				}
			lastShowMoney = showMoney;
		}
		int change = 1;
		// The step grows with the gap so large changes finish in a few frames. Example: a gap of
		// 2500 moves 200 per frame.
		if (Mathf.Abs (money - showMoney) >= 10) {
			change = 2;
		}
		if (Mathf.Abs (money - showMoney) >= 100) {
			change = 20;
		}
		if (Mathf.Abs (money - showMoney) >= 1000) {
			change = 200;
		}
		if (Mathf.Abs (money - showMoney) >= 10000) {
			change = 2000;
		}
		if (Mathf.Abs (money - showMoney) >= 100000) {
			change = 20000;
		}

		if (money > showMoney + change) {
			showMoney += change;
		} else if (money < showMoney - change) {
			showMoney -= change;
		} else {
			showMoney = money;
		}
	}

	public static string getFormated(int value){
		string s = value.ToString ();
		for (int i = s.Length-3; i >= 1; i -= 3) {
			s = s.Insert (i, ".");
		}
		return s;
	}

	public static int normalize(float v){
		// Rounds up to a multiple of 250: 3850 becomes 4000.
		return Mathf.CeilToInt(v/250) * 250;
	}


	public static void add(int total, Transform t){
		// An add that would go over max is dropped entirely, with no event and no animation.
		if (instance.money + total > instance.max) {
			return;
		}
		SocialController.instance.sendEvent("EVENT_ID_MONEY_ADDED", (uint)total);
		instance.valuechange.Animate (total, t);
		instance.money += total;
	}

	public static void remove(int total, Transform t){
		if (instance.money - total < 0) {
			return;
		}
		SocialController.instance.sendEvent("EVENT_ID_MONEY_REMOVED", (uint)total);
		instance.valuechange.Animate (-total, t);
		instance.money -= total;
	}

	public static bool canAdd(int total){
		if (instance.money + total > instance.max) {
			return false;
		} else {
			return true;
		}
	}

	public static bool canRemove(int total){
		if (instance.money - total < 0) {
			return false;
		} else {
			return true;
		}
	}

	public static float get(){
		return instance.money;
	}

	public static float getCoins(int value){
		return value/instance.moneyPerCoin;
	}

	public static float getFromCoins(int coins){
		return (coins * instance.moneyPerCoin);
	}

	public void click(){
		if (Globals.instance.freeMoney) {
			// This path writes money directly, skipping the event and the animation that add
			// performs.
			if (canAdd (100000)) money += 100000;
		} else if (!MultiplayerSocial.instance.isView() && !MultiplayerBattleManager.instance.active) {
			MenuManager.instance.goDirect ("2,7,0");
		}
	}

	public override void save(){
		// Skipping saves before load keeps the Awake default from overwriting the stored balance.
		if (!loaded) {
			return;
		}
		SecurePrefs.instance.set ("money", money, true);
		SecurePrefs.instance.set ("money_check", money + 379, true);
	}

	public override void load(){
		money = SecurePrefs.instance.getInt ("money", money, true);
		if (SecurePrefs.instance.hasKey ("money_check", true)) {
			// When the stored pair disagrees the balance is reset to 0; a missing check key leaves
			// the loaded value as it is.
			if (SecurePrefs.instance.getInt ("money_check", true) - 379 != money) {
				money = 0;
			}
		}
		showMoney = money;
		loaded = true;
	}
}
