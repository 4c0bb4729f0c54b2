/*
 * Fills one mission-requirement slot from a MissionRequireAttr, showing an item panel or a fish
 * panel depending on the requirement type. set hides all three views first and then turns on only
 * the one its case needs, so a reused slot keeps nothing from an earlier requirement.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionRequire : MonoBehaviour {
	public GameObject itemView;
	public Image itemImage;
	public Text itemNameText;
	public GameObject itemQuantity;
	public Text itemQuantityText;

	[Space]
	public GameObject fishView;
	public Image fishImage;
	public Text fishSizeText;
	public GameObject fishQuantity;
	public Text fishQuantityText;

	[Space]
	public Text text;

	public void set(MissionRequireAttr attr) {
		itemView.gameObject.SetActive(false);
		fishView.gameObject.SetActive(false);
		text.gameObject.SetActive(false);
		
		// A type with no matching case leaves every view hidden, including the text label, which
		// no case turns on.
		switch (attr.type) {
			case RequireType.Fish:
				FishValues v = FishsAttrs.get(attr.name);
				fishView.gameObject.SetActive(true);
				fishImage.sprite = v.sprite;
				fishSizeText.gameObject.SetActive(false);
				// The counter shows only when a positive count is required; 2 caught of 5 needed
				// reads "2/5".
				fishQuantity.SetActive(attr.quantity > 0);
				fishQuantityText.text = v.quantity+"/"+attr.quantity;
			break;
			case RequireType.Item:
				ItemAttrs item = ItemsAttrs.get(attr.name);
				itemView.gameObject.SetActive(true);
				itemNameText.text = item.showName.get();
				itemImage.sprite = item.spriteUI;
				itemQuantity.SetActive(attr.quantity > 0);
				itemQuantityText.text = item.count+"/"+attr.quantity;
			break;
			case RequireType.FishSize:
				FishValues f = FishsAttrs.get(attr.name);
				fishView.gameObject.SetActive(true);
				fishImage.sprite = f.sprite;
				fishSizeText.gameObject.SetActive(true);
				// Size requirements reuse the fish panel but replace the counter with a
				// one-decimal minimum size, so 2 shows as "> 2.0m".
				fishSizeText.text = TextLang.get("size")+":\n> "+attr.minSize.ToString("F1")+"m";
				fishQuantity.SetActive(false);
			break;
		}
	}
}
