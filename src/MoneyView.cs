using UnityEngine;
using UnityEngine.UI;

public class MoneyView : MonoBehaviour {
	public Text valueText;
	public GameObject moneyIcon;
	public GameObject coinIcon;

	// text and n: the callers pass String.Empty (Build) or null (buy) and 0, and nothing gives them
	// a meaning; they are kept for the callers' signature and unused.
	public void Build(bool special, int value, string text, int n){
		valueText.text = Money.getFormated (value);
		moneyIcon.SetActive (!special);
		coinIcon.SetActive (special);
	}

	public static bool buy(bool special, int value, string text, int n, Transform t){
		if (special) {
			if (PremiumMoney.canRemove (value)) {
				PremiumMoney.remove (value);
				Sounds.PlayBuySellSucess ();
				return true;
			}
		} else if (Money.canRemove (value)) {
			Money.remove (value, t);
			Sounds.PlayBuySellSucess ();
			return true;
		}
		Sounds.PlayBuySellFailed ();
		return false;
	}
}
