/*
 * Exchanges a set amount of premium money for a fixed 10000 of regular money, checking both
 * balances first and playing a failure sound if either check fails.
 */
using UnityEngine;

public class TradeItem : MonoBehaviour {

    public int value;

    void Start () {
    
    }

    void OnEnable() {
    }

    public void trade() {
        if (!PremiumMoney.canRemove(value)) {
            Sounds.PlayBuySellFailed();
        } else if (!Money.canAdd(10000)) {
            Sounds.PlayBuySellFailed();
        } else {
            Analytics.LogEvent("Money_Trade");
            Money.add(10000, null);
            PremiumMoney.remove(value);
            SocialController.instance.sendEvent("YOUR_PLAY_GAMES_EVENT_ID", (uint)value);
            Sounds.PlayBuySellSucess();
        }
    }
}
