/*
 * Shows a fishing ship's catch rate, looked up by the sibling item's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishsShipItem : MonoBehaviour {
	public Text speedText;

	void Start () {
	}

	void OnEnable(){
		ItemAttrs i = ItemsAttrs.get(GetComponent<BaseItem>().name);
		FishShipObject f = i.o.GetComponent<FishShipObject>();
		// Rate is speed × capacity × 60, truncated; 0.5 × 4 × 60 gives "120/" plus the hour label.
		speedText.text = ((int)(f.fishingSpeed * f.fishsCapacity * 60f)) + "/" + TextLang.get("hour");
	}
}
