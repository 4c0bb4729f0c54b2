/*
 * Shop entry for the item that this object's name picks, left out when hideShop is set; Update
 * rewrites the count only when it changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : BaseItem {
	public Text nameText;
	public Image image;
	public MoneyView moneyView;
	public Text countText;
	int lastCount = -1;

	public override bool visible(){
		return !ItemsAttrs.get (name).hideShop;
	}

	void Update(){
		ItemAttrs a = ItemsAttrs.get (name);
		if(a.count != lastCount){
			countText.text = a.count.ToString();
			lastCount = a.count;
		}
	}

	void OnEnable(){
		ItemAttrs a = ItemsAttrs.get (name);
		image.sprite = a.spriteUI;
		nameText.text = a.showName.get();
		moneyView.Build(a.isSpecial(), a.getValue(), string.Empty, 0);
		Update();
	}

	public void buy(){
		ItemAttrs a = ItemsAttrs.get (name);
		string analytics = string.IsNullOrEmpty(a.analyticsName)? a.name : a.analyticsName;
		if(Stars.instance.rank < a.minRank){
			MsgManager.show(TextLang.get("need_rank"));
		}else if(a.count >= a.maxCount || (a.rankLimit != null && a.rankLimit.Length > 0 && a.globalCount >= a.rankLimit[Stars.instance.rank])){
			Sounds.PlayBuySellFailed();
		}else if(MoneyView.buy(a.isSpecial(), a.getValue(), null, 0, null)){
			a.add(1);
			if(a.isSpecial()){
				Analytics.LogEvent("Item_Buy_Coins", analytics, 1);
				Analytics.logSpentCoins("Item_"+analytics, a.getValue());
			}else{
				Analytics.LogEvent("Item_Buy", analytics, 1);
				Analytics.logSpentMoney("Item_"+analytics, a.getValue());
			}
		}
	}

	public override int getOrder(){
		ItemAttrs a = ItemsAttrs.get (name);
		// orderOffset shifts the item inside the money or coin band that the 99999 step sets.
		return (a.isSpecial()? a.getValue() + 99999 : a.getValue()) + a.orderOffset;
	}
}
