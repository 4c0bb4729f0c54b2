/*
 * On enable, shows the viewed player's star rating to one decimal, falling back to the local user.
 */
using UnityEngine;
using UnityEngine.UI;

public class VoteButton : MonoBehaviour {
    public Text text;
    void OnEnable()
    {
        PlayerInfo pi = MultiplayerSocial.instance.getViewUser();
        if (pi == null)
        {
            pi = MultiplayerSocial.instance.getUser();
        }
        if (pi != null)
        {
            text.text = pi.getStars().ToString("F1");
        }
    }
}
