/*
 * Shop entry for the rod that this object's name picks. The price and buy button show until the
 * rod is available; after that comes choose, or the selected mark. buy checks the rank before it
 * spends money, then logs the purchase.
 */
using UnityEngine;

public class RodItem : BaseItem {
	public RodView rodView;
	public MoneyView moneyView;
	public GameObject buyButton, chooseButton;
	public GameObject selectedView;
	bool lastAvailable, lastSelected;

	void Update(){
		Rod r = Globals.rods.get (name);
		bool selected = Globals.rods.get () == r;
		if(r.available != lastAvailable || selected != lastSelected){
			moneyView.gameObject.SetActive(!r.available);
			buyButton.SetActive(!r.available);
			chooseButton.SetActive(r.available && !selected);
			selectedView.SetActive(selected);
			lastAvailable = r.available;
			lastSelected = selected;
		}
	}

	void OnEnable(){
		Rod r = Globals.rods.get (name);
		rodView.Build(r);
		moneyView.Build(r.isSpecial(), r.getValue(), string.Empty, 0);
		// The opposite of the real value forces the Update that follows to refresh every button.
		lastAvailable = !r.available;
		Update();
	}

	public void buy(){
		Rod r = Globals.rods.get (name);
		if(Stars.instance.rank < r.getMinRank()){
			MsgManager.show(TextLang.get("need_rank"));
		}else if(MoneyView.buy(r.isSpecial(), r.getValue(), null, 0, null)){
			r.available = true;
			if(r.isSpecial()){
				Analytics.LogEvent("Rod_Buy_Coins", r.name, 1);
				Analytics.logSpentCoins("Rod_"+r.name, r.getValue());
			}else{
				Analytics.LogEvent("Rod_Buy", r.name, 1);
				Analytics.logSpentMoney("Rod_"+r.name, r.getValue());
			}
		}
	}

	public void choose(){
		Globals.rods.select(Globals.rods.get (name).id);
	}

	public override int getOrder(){
		Rod r = Globals.rods.get (name);
		// Coin rods get 99999 added, which puts them above any money price below that: a 500-coin
		// rod gives 100499.
		return r.isSpecial()? r.getValue() + 99999 : r.getValue();
	}
}
