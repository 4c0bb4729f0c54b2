/*
 * Shop entry for the boat that this object's name picks. The price and buy button show until the
 * boat is available; after that comes choose, or the selected mark. buy checks the rank, spends
 * the money, adds the boat's stars and logs the purchase under its analytics name.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShipItem : BaseItem {
	public Text nameText;
	public Image image;
	public MoneyView moneyView;
	public GameObject buyButton, chooseButton;
	public GameObject selectedView;
	bool lastAvailable, lastSelected;

	void Update(){
		ShipValues s = ShipsAttrs.get (name);
		// actualShip[0] holds the id of the boat in use, and buy treats -1 as none.
		bool selected = Globals.ships.actualShip [0] == s.id;
		if(s.avalible != lastAvailable || selected != lastSelected){
			moneyView.gameObject.SetActive(!s.avalible);
			buyButton.SetActive(!s.avalible);
			chooseButton.SetActive(s.avalible && !selected);
			selectedView.SetActive(selected);
			lastAvailable = s.avalible;
			lastSelected = selected;
		}
	}

	void OnEnable(){
		ShipValues s = ShipsAttrs.get (name);
		image.sprite = s.sprite;
		nameText.text = s.showName;
		moneyView.Build(s.isSpecial(), s.getValue(), string.Empty, 0);
		// The opposite of the real value forces the Update that follows to refresh every button.
		lastAvailable = !s.avalible;
		Update();
	}

	// The first boat bought, with none in use, is the boat in use, as the save's first available
	// boat is when Ships loads.
	public void buy(){
		ShipValues s = ShipsAttrs.get (name);
		if(Stars.instance.rank < s.getMinRank()){
			MsgManager.show(TextLang.get("need_rank"));
		}else if(MoneyView.buy(s.isSpecial(), s.getValue(), null, 0, null)){
			s.avalible = true;
			// Stars are added once per boat, because the buy button hides as soon as the boat is
			// available.
			Stars.instance.addStars(s.stars);
			if(Globals.ships.actualShip [0] == -1){
				choose();
			}
			// analyticsName, when set, replaces the name in the logged events.
			string analytics = string.IsNullOrEmpty(s.analyticsName)? s.name : s.analyticsName;
			if(s.isSpecial()){
				Analytics.LogEvent("Ship_Buy_Coins", analytics, 1);
				Analytics.logSpentCoins("Ship_"+analytics, s.getValue());
			}else{
				Analytics.LogEvent("Ship_Buy", analytics, 1);
				Analytics.logSpentMoney("Ship_"+analytics, s.getValue());
			}
		}
	}

	public void choose(){
		Globals.ships.set(ShipsAttrs.get (name).id);
	}

	public override int getOrder(){
		ShipValues s = ShipsAttrs.get (name);
		// Coin boats get 99999 added, so 300 coins order as 100299, above any money price below
		// 99999.
		return s.isSpecial()? s.getValue() + 99999 : s.getValue();
	}
}
