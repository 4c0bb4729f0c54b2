/*
 * Spends one bait only when some are left and BaitManager allows it, else plays the fail sound;
 * the count label refreshes either way.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaitButton : MonoBehaviour {
	public string bait;
	public Text count;

	void OnEnable(){
		count.text = ItemsAttrs.get (bait).count.ToString();
	}

	public void use(){
		ItemAttrs a = ItemsAttrs.get (bait);
		if(a.count > 0 && BaitManager.canUse (bait)){
			a.add(-1);
			BaitManager.use (bait);
		}else{
			Sounds.PlayBuySellFailed();
		}
		OnEnable();
	}
}
