/*
 * Shows one fish part in the shop list and handles buying and equipping it through FishParts.
 * OnEnable draws the static parts: sprite, name, attribute boost and price. Update redraws the
 * buttons only when availability or selection changes. Parts tied to a boss can't be bought and
 * show the boss name until they are available. getOrder places default parts first and boss parts
 * last.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FishPartItem : BaseItem {
	public Text nameText;
	public Image image;
	public MoneyView moneyView;
	public GameObject buyButton, equipButton;
	public Text powerText, bossText;
	public GameObject selectedView;
	bool lastAvailable, lastSelected;

	void Start(){
	}

	void Update(){
		FishPart p = FishParts.instance.get (name);
		bool selected = FishParts.instance.isSelect(p);
		// Boss text, price, equip, buy and selected views are recomputed only on a change in
		// availability or selection.
		if(p.available != lastAvailable || selected != lastSelected){
			if(!String.IsNullOrEmpty(p.boss)){
				FishValues f = FishsAttrs.get(p.boss);
				print (f.showName);
				bossText.text = TextLang.get("boss")+": "+(f.showName);
			}
			bossText.gameObject.SetActive(!String.IsNullOrEmpty(p.boss) && !p.available);
			moneyView.gameObject.SetActive(String.IsNullOrEmpty(p.boss) && !p.isDefault);
			equipButton.SetActive(p.available && !selected);
			// The buy button shows only for unowned parts without a boss; boss parts show the boss
			// label instead.
			buyButton.SetActive(!p.available && String.IsNullOrEmpty(p.boss));
			selectedView.SetActive(selected);
			lastAvailable = p.available;
			lastSelected = selected;
		}
	}

	void OnEnable(){
		FishPart p = FishParts.instance.get (name);
		// spriteUI is preferred when set, with the in-game sprite as the fallback.
		if(p.spriteUI != null){
			image.sprite = p.spriteUI;
		}else{
			image.sprite = p.sprite;
		}
		nameText.text = p.showName;
		powerText.gameObject.SetActive(p.atributeBoost > 0);
		powerText.text = TextLang.get(FishParts.instance.getAtributeStr(p.atribute)) + ": +" + p.atributeBoost;
		moneyView.Build(p.isSpecial, p.value, string.Empty, 0);
		// Setting lastAvailable to the opposite of the real value makes the Update call below
		// redraw the buttons.
		lastAvailable = !p.available;
		Update();
	}

	public void buy(){
		FishPart p = FishParts.instance.get (name);
		// The rank check comes before any money is spent.
		if(Stars.instance.rank < p.minRank){
			MsgManager.show(TextLang.get("need_rank"));
		}else if(MoneyView.buy(p.isSpecial, p.value, null, 0, null)){
			p.available = true;
			// Coin and money purchases are logged to separate events, named by analyticsName when
			// set and by name otherwise.
			if(p.isSpecial){
				Analytics.LogEvent("Fish_Part_Buy_Coins", string.IsNullOrEmpty(p.analyticsName)? p.name : p.analyticsName, 1);
				Analytics.logSpentCoins("FishPart_"+((string.IsNullOrEmpty(p.analyticsName))? p.name : p.analyticsName), p.value);
			}else{
				Analytics.LogEvent("Fish_Part_Buy", string.IsNullOrEmpty(p.analyticsName)? p.name : p.analyticsName, 1);
				Analytics.logSpentMoney("FishPart_"+((string.IsNullOrEmpty(p.analyticsName))? p.name : p.analyticsName), p.value);
			}
		}
	}

	public void equip(){
		FishPart p = FishParts.instance.get (name);
		FishParts.instance.select(p);
	}

	public override int getOrder(){
		FishPart p = FishParts.instance.get (name);
		if(p.isDefault){
			return 0;
		}
		if(!String.IsNullOrEmpty(p.boss)){
			// Boss parts sort last.
			return System.Int32.MaxValue;
		}
		// Special parts are offset by 99999 so they sort after normal parts priced below that; a
		// special part of value 50 gets 100049, a normal one of 500 gets 500.
		return (p.isSpecial)? p.value + 99999 : p.value;
	}
}
