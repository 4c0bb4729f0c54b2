using UnityEngine;

public class ItemValues : MonoBehaviour {
	public ItemType type;
	public TextLang showName;
	public TextLang desc;
	public Sprite sprite;

	[Space]
	public bool specialMoney;
	public int value;
	public int valuePC;
	public string itemExchange;
	public int itemCount;

	[Space]
	public int minRank;
	public int minRankPC;
	public int[] rankLimit;

	[Space]
	// Index of the edit layer the item is placed on.
	public int layer;
	public int orderOffset;
	// The item earns stars (worked out from its price).
	public bool stars;
	public bool hideShop;
	public int startCount;
	public bool loadSprite;
	// 0 means 99.
	public int maxCount;
	public string analyticsName;
}
