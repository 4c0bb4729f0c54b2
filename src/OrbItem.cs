/*
 * Shows an item's name, sprite and count. It reports itself visible only when the count is above
 * zero, and it refreshes the count text only when the count changes, hiding the quantity view at
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class OrbItem : BaseItem {
    public Text nameText;
    public Image image;
    public Text quantityText;
    public GameObject quantityView;

    int lastQuantity = -1;

    // Start is called before the first frame update
    void Start() {
        
    }

    public override bool visible() {
        ItemAttrs attrs = ItemsAttrs.get(name);
        return attrs.count > 0;
    }

    // Update is called once per frame
    void Update() {
        ItemAttrs attrs = ItemsAttrs.get(name);
        if (lastQuantity != attrs.count) {
            quantityText.text = attrs.count.ToString();
            if (attrs.count > 0) {
                quantityView.SetActive(true);
            } else {
                quantityView.SetActive(false);
            }
            lastQuantity = attrs.count;
        }
    }

    void OnEnable() {
            // Name and sprite are reloaded each time the object is enabled, using the object's
            // name as the item key.
            nameText.text = ItemsAttrs.get(name).showName.get();
            image.sprite = ItemsAttrs.get(name).spriteUI;
    }
}
