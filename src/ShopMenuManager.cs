/*
 * On enable, shows the shop hint at most once: only Random.Range(0, 10) results of 8 or 9 pass, a
 * 20% chance, and the saved flag then blocks repeats.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopMenuManager : MonoBehaviour
{

    void OnEnable()
    {
        if (!MultiplayerSocial.instance.isView() && Random.Range(0, 10) > 7 && Stars.instance.rank >= 1 &&
            SecurePrefs.instance.getInt("ShopMenuHint", true, true) == 0)
        {
            SecurePrefs.instance.set("ShopMenuHint", 1, true, true);
            MsgGoManager.show(TextLang.get("shop_buy_hint"), 2, 7, 1f);
        }
    }
}
