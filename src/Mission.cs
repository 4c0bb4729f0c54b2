/*
 * Defines serializable mission data: requirements to check and consume, a reward to pay out, and
 * rules that rescale rewards from the value of the fish asked for. Each requirement's valid reads
 * fish, item, rod and preference state, and process subtracts what it consumes. A mission object's
 * update rescales the reward once before it is shown, and generate builds a seeded random fish
 * mission. MissionGenericAttrs and MissionAttrs both hold requirements and a reward, in two
 * different shapes.
 */
using UnityEngine;
using System;

[Serializable]
public class MissionRequireAttr {
	public RequireType type;
	[Space]	public string name;
	public int quantity;
	[Space]	public string specialFishName;
	[Space]	public int rarity;
	[Space]	public int rod;
	[Space]	public float minSize = -1;

	/// <summary>
	/// Only Fish, Item and OneOfEach consume anything; the other requirement types are checks and
	/// are left untouched on completion.
	/// </summary>
	public void process(){
		switch (type) {
		case RequireType.Fish:
			FishsAttrs.get (name).sub (quantity);
			break;
		case RequireType.Item:
			ItemsAttrs.get (name).add (-quantity);
			break;
		case RequireType.OneOfEach:
			FishsAttrs.removeOneOfEach ();
			break;
		}
	}

	/// <summary>
	/// Types without a case here, and any unmatched value, count as met.
	/// </summary>
	public bool valid(){
		switch (type) {
		case RequireType.Fish:
			return FishsAttrs.get (name).quantity >= quantity;
		case RequireType.FishSize:
			return FishsAttrs.get (name).sizeRecord > minSize;
		case RequireType.Item:
			return ItemsAttrs.get (name).count >= quantity;
		case RequireType.Boss:
			return SecurePrefs.instance.hasKey ("SpecialFishColected: " + specialFishName, false);
		case RequireType.AllRarity:
			return FishsAttrs.allRarity (rarity);
		case RequireType.OneOfEach:
			return FishsAttrs.oneOfEach ();
		case RequireType.Rod:
			return Globals.rods.maxRank () >= rod;
		}
		return true;
	}

	/// <summary>
	/// Gives the number still missing; it is negative when the player holds more than needed and 0
	/// for types that are not counted.
	/// </summary>
	public int diff(){
		switch (type) {
		case RequireType.Fish:
			return quantity - FishsAttrs.get (name).quantity;
		case RequireType.Item:
			return quantity - ItemsAttrs.get (name).count;
		}
		return 0;
	}

	public float getValue(){
		if (type == RequireType.Fish) {
			return FishsAttrs.getStartValue (name) * quantity;
		}
		return 0;
	}

	public int getStars(){
		if (type == RequireType.Fish) {
			return FishsAttrs.get (name).stars * quantity;
		}
		return 0;
	}
}


[Serializable]
public class MissionGenericAttrs {
	public string nameText;
	public string text;
	[Space]
	public MissionRequireAttr[] requires;
	[Space]
	public MissionRewardAttr reward;
	public float rewardGain;
	bool updated;

	public void process(){
		foreach (var i in requires) {
			i.process ();
		}
		if (reward != null) {
			reward.process ();
		}
	}

	public bool valid(){
		foreach (var i in requires) {
			if (!i.valid ()) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Runs once per object because of the updated flag, so later changes to inventory values do
	/// not rescale the reward. Rewards stay as authored when any requirement is special. Otherwise
	/// a money reward becomes normalize(moneyValue*(3+rewardGain)): 1100 with gain 0.5 gives 3850,
	/// rounded up to 4000. A coin reward converts moneyValue*(1+gain) into coins.
	/// </summary>
	public void update(){
		if (updated) {
			return;
		}

		bool special = false;
		float stars = 0;
		float moneyValue = 0;
		foreach (var i in requires) {
			if (i.type == RequireType.AllRarity || i.type == RequireType.OneOfEach
				|| i.type == RequireType.FishSize || i.type == RequireType.Boss || i.type == RequireType.Rod) {
				special = true;
			}
			moneyValue += i.getValue ();
			stars += i.getStars ();
		}
		// Fish stars sum per unit, and the division scales them down before the reward multiplier
		// is applied.
		stars /= 10;
		if (!special) {
			if (reward.value > 0) {
				if (reward.coin) {
					reward.value = Mathf.CeilToInt (Money.getCoins ((int)(moneyValue * (1 + rewardGain))));
				} else {
					reward.value = Money.normalize (moneyValue * (3 + rewardGain));
				}
			} else if (reward.stars > 0) {
				reward.stars = Mathf.CeilToInt (stars * (3 + rewardGain));
			}
		}
		updated = true;
	}
}

[Serializable]
public class MissionFishAttr {
	public string name;
	public int quantity;
	public float minSize = -1;

	public void process(){
		FishsAttrs.get (name).sub (quantity);
	}

	public bool valid(){
		return FishsAttrs.get (name).quantity >= quantity && FishsAttrs.get (name).sizeRecord > minSize;
	}

	public float getValue(){
		return FishsAttrs.getStartValue (name) * quantity;
	}

	public float getStars(){
		return FishsAttrs.get (name).stars * quantity;
	}
}

[Serializable]
public class MissionRewardAttr{
	public int value;
	public string itemName;
	public int itens;
	public bool coin;

	public int stars;

	/// <summary>
	/// Exactly one kind is paid out, in priority order: money or premium coins when value is
	/// positive, then stars, then items.
	/// </summary>
	public void process(){
		if (value > 0) {
			if (!coin) {
				Money.add (value, null);
				Analytics.LogEvent ("Reward", "Money", 1);
			} else {
				PremiumMoney.add (value);
				Analytics.LogEvent ("Reward", "Coins", 1);
			}	
		} else if (stars > 0) {
			// getStars returns stars*10, so the authored star count is multiplied by ten when it
			// is paid out.
			Stars.instance.addStars (getStars());
			Analytics.LogEvent ("Reward", "Stars", 1);
		} else {
			ItemAttrs i = ItemsAttrs.get (itemName);
			i.add (itens);
			Analytics.LogEvent ("Reward", string.IsNullOrEmpty(i.analyticsName) ? i.name : i.analyticsName, 1);
		}
	}

	public bool isSpecial(){
		if (coin) {
			return true;
		}
		return false;
	}

	public int getValue(){
		return value;
	}

	public int getStars(){
		return stars*10;
	}
}

/// <summary>
/// Mission shape used by NPCS: fish requirements plus optional rod, rarity and one-of-each
/// conditions, with localized texts.
/// </summary>
[Serializable]
public class MissionAttrs{
	public TextLang text;
	public TextLang secText;
	public MissionFishAttr[] fishs;
	public int missionRod = -1;
	public int missionAllRarity = -1;
	public bool missionOneOfEach;
	public MissionRewardAttr reward;
	public float rewardGain;
	bool updated;

	public void process(){
		foreach (var i in fishs) {
			i.process ();
		}
		if (missionOneOfEach) {
			FishsAttrs.removeOneOfEach ();
		}
		reward.process ();
	}

	public bool valid(){
		foreach (var i in fishs) {
			if (!i.valid ()) {
				return false;
			}
		}
		if (missionAllRarity > 0) {
			if (!FishsAttrs.allRarity (missionAllRarity)) {
				return false;
			}
		}
		if (missionOneOfEach) {
			if (!FishsAttrs.oneOfEach ()) {
				return false;
			}
		}
		// With the default missionRod of -1 this always passes, because maxRank never returns less
		// than 0.
		if (Globals.rods.maxRank () < missionRod) {
			return false;
		}
		return true;
	}

	public void update(){
		if (updated) {
			return;
		}

		// A fish with a positive minSize also marks the mission special in the loop below.
		bool special = (missionOneOfEach || missionAllRarity >= 0 || missionRod > 0);

		float stars = 0;
		float moneyValue = 0;
		foreach (var i in fishs) {
			moneyValue += i.getValue ();
			stars += i.getStars ();
			if (i.minSize > 0) {
				special = true;
			}
		}
		stars /= 10;
		if (!special) {

			if (reward.value > 0) {
				if (reward.coin) {
					reward.value = Mathf.CeilToInt (Money.getCoins ((int)(moneyValue * (1 + rewardGain))));
				} else {
					reward.value = Money.normalize (moneyValue * (3 + rewardGain));
				}
			} else if (reward.stars > 0) {
				// The star reward here is derived from money value: 6000 with gain 0 gives
				// ceil(2*3) = 6.
				reward.stars = Mathf.CeilToInt ((moneyValue/3000) * (3 + rewardGain));
			}
		}
		updated = true;
	}

	/// <summary>
	/// Builds a random mission of 1 to 3 fish whose total value budget is valueAmmount, and pays a
	/// normalized money reward.
	/// </summary>
	public static MissionAttrs generate(int seed, float valueAmmount, float valuefactor){
		var attr = new MissionAttrs ();

		// Seeding the global Unity generator makes the draws that follow repeat for the same seed,
		// and it also changes the sequence other code draws from afterwards.
		UnityEngine.Random.seed = seed;
		int fishsCount;
		fishsCount = UnityEngine.Random.Range (1, 4);
		float value = 0;
		float[] fishValues = new float[fishsCount];
		attr.fishs = new MissionFishAttr[fishsCount];
		for (int i = 0; i < fishsCount; i++) {
			fishValues [i] = valueAmmount/fishsCount;
		}
		// Redistributes the budget pairwise while keeping the total. Example: 900 over 3 fish
		// gives 300 each; if i=0, target 2 and moveValue 100, the values become 400 and 200.
		for (int i = 0; i < fishsCount; i++) {
			int target = UnityEngine.Random.Range (0, fishsCount);
			if (i != target) {
				float moveValue = UnityEngine.Random.Range (0f, Mathf.Min(fishValues[i], fishValues[target])*0.5f-1);
				float fValue = fishValues [i];
				fishValues [i] = fishValues [target] + moveValue;
				fishValues [target] = fValue - moveValue;
			}
		}
		
		for (int i = 0; i < fishsCount; i++) {
			attr.fishs [i] = new MissionFishAttr ();
			FishValues f = FishsAttrs.getRandomFish (2, 99, true);
			int rarityValue = FishsAttrs.getRarity (f.rarity).value;
			attr.fishs[i].name = f.name;
			attr.fishs[i].minSize = -1;
			// Quantity is the budget divided by the fish's rarity value, rounded up and kept
			// within 1 to 300. Example: 400/30 gives 14.
			attr.fishs[i].quantity = Mathf.CeilToInt(Mathf.Clamp(fishValues[i]/rarityValue, 1, 300));
			value += attr.fishs[i].quantity * rarityValue * valuefactor;
		}
		attr.reward = new MissionRewardAttr ();
		attr.reward.coin = false;
		attr.reward.value = Money.normalize(value);
		attr.reward.itemName = string.Empty;
		attr.secText = new TextLang ();
		attr.secText.keyName = "quest_generic";
		attr.text = new TextLang ();
		attr.text.keyName = "quest_generic_text";
		return attr;
	}
}
