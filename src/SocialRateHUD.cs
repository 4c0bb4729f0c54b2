/*
 * A singleton HUD showing a star rating to one decimal. It uses the viewed player if there is one,
 * otherwise the local user, and leaves the text unchanged when neither exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class SocialRateHUD : MonoBehaviour {
    public static SocialRateHUD instance;
    public GameObject view;
    public Text text;

    void Awake()
    {
        instance = this;
    }

    public void show()
    {
        view.SetActive(true);
        PlayerInfo pi = MultiplayerSocial.instance.getViewUser();
        if(pi==null)
        {
            pi = MultiplayerSocial.instance.getUser();
        }
        if(pi!= null)
        {
            text.text = pi.getStars().ToString("F1");
        }
    }

    public void hide() { view.SetActive(false); }
}
