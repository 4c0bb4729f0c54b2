/*
 * Each time the menu opens outside the multiplayer view, may show one of two one-time hints to
 * players of rank 1 or above.
 */
using UnityEngine;

public class FishsMenuManager : MonoBehaviour
{

    void OnEnable()
    {
        if (!MultiplayerSocial.instance.isView())
        {
            // Range(0, 10) returns 0 to 9, so a roll passes 2 times in 10. The second hint has its
            // own roll and is tried only when this branch fails.
            if (UnityEngine.Random.Range(0, 10) > 7 && Stars.instance.rank >= 1 && SecurePrefs.instance.getInt("FishsMenuHint", true) == 0)
            {
                SecurePrefs.instance.set("FishsMenuHint", 1, true);
                MsgGoManager.show(TextLang.get("fish_menu_hint"), 3, 1, 0f);
            }else if (UnityEngine.Random.Range(0, 10) > 7 && Stars.instance.rank >= 1 && SecurePrefs.instance.getInt("FishsMenuHint2", true) == 0)
            {
                SecurePrefs.instance.set("FishsMenuHint2", 1, true);
                MsgGoManager.show(TextLang.get("fish_menu_hint2"), 3, 1,0.31f);
            }
        }
    }

}
