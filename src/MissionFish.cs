using UnityEngine;
using UnityEngine.UI;

public class MissionFish : MonoBehaviour {
	public GameObject quantity;
	public Text quantityText;

	public Image image;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	public void set(MissionFishAttr attr) {
		FishValues v = FishsAttrs.get(attr.name);
		image.sprite = v.sprite;

		quantity.SetActive(attr.quantity > 0);
		quantityText.text = v.quantity+"/"+attr.quantity;
	}
}
