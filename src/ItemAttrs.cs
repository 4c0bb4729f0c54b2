using UnityEngine;

public class ItemAttrs {
	public GameObject o;
	public ItemType type;
	public string name;
	public TextLang desc;
	public string itemExchange;
	public int itemCount;
	public int value;
	public int valuePC;
	public bool specialMoney;
	public TextLang showName;
	public Sprite spriteUI;
	public Sprite sprite;
	// Index of the edit layer the item is placed on (EditableLayers.get () [layer]).
	public int layer;
	public int minRank;
	public int minRankPC;
	public int[] rankLimit;
	public int stars;
	public int orderOffset;
	public bool hideShop;
	public int startCount;
	public bool loadSprite;
	public int maxCount;
	public string analyticsName;
	public bool none;

	public int count;
	public int globalCount;
	// -1 until ItemsAttrs.loadItem reads the count, so the first get loads it in either data mode.
	public int dataMode = -1;

	public int getValue () {
		return value;
	}

	public bool isSpecial () {
		return specialMoney;
	}

	// Gained items earn their stars; missions take items with a negative n.
	public void add (int n) {
		count += n;
		globalCount += n;
		if (n > 0) {
			Stars.instance.addStars (stars * n);
		}
	}
}
