/*
 * Fills one reward widget from a MissionRewardAttr. A stars reward shows the star count, star icon
 * and stars colour. Otherwise the widget shows formatted money, with a coin icon and special
 * colour for special rewards and a money icon for the rest. The item sprite and quantity appear
 * only when the reward names an item.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NauticalLife
{
    public class Reward : MonoBehaviour
    {
        public Text valueText;
        public Image moneyImage;
        public Image coinImage;
        public Image starImage;

        public Image itemImage;
        public Text quantityText;

        public void build(MissionRewardAttr r)
        {
            // Stars take priority: when stars is above zero, the text shows stars even if value is
            // also positive.
            valueText.text = r.stars > 0 ? r.getStars().ToString() : Money.getFormated(r.getValue());
            valueText.gameObject.SetActive(r.value > 0 || r.stars>0);
            valueText.color = r.stars > 0 ? Values.instance.starsColor : r.isSpecial() ? Values.instance.specialMoneyColor : Values.instance.moneyColor;
            moneyImage.gameObject.SetActive(r.value > 0 && !r.isSpecial());
            coinImage.gameObject.SetActive(r.value > 0 && r.isSpecial());
            starImage.gameObject.SetActive(r.stars>0);

            if (!string.IsNullOrEmpty(r.itemName))
            {
                // The sprite is looked up only when a name exists, so an empty name never reaches
                // ItemsAttrs.get.
                itemImage.sprite = ItemsAttrs.get(r.itemName).spriteUI;
            }
            itemImage.gameObject.SetActive(!string.IsNullOrEmpty(r.itemName));
            quantityText.text = r.itens.ToString();
            quantityText.gameObject.SetActive(!string.IsNullOrEmpty(r.itemName));
        }
        void Start()
        {
        }

        void Update()
        {
        }
    }
}
