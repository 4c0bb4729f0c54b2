/*
 * Applies a screen's HUD layout on each enable. Each flag shows or hides one shared element:
 * clock, free coin, stars, nickname, social rating or main screen. dayNightMusic chooses day/night
 * music over main music. Every element is set each time, so a false flag actively hides its
 * element instead of keeping the previous screen's state. The interstitial field is not read here.
 */
using UnityEngine;

public class ScreenState : MonoBehaviour {
    public bool stars;
    public bool freeCoin;
    public bool nickName;
    public bool mainScreen;
    public bool socialRate;
    public bool interstitial;
    public bool dayNightMusic;
    public bool clock = true;
    
    void OnEnable()
    {
        if (clock)
        {
            DayNightHud.instance.show();
        }
        else
        {
            DayNightHud.instance.hide();
        }

        if (freeCoin)
        {
            FreeCoinManager.show();
        }
        else
        {
            FreeCoinManager.hide();
        }

        // Stars is the only singleton checked for null; the others must exist when a screen is
        // enabled.
        if(Stars.instance!=null)
        {
            if (stars)
            {
                Stars.instance.show();
            }
            else
            {
                Stars.instance.hide();
            }
        }

        if (nickName)
        {
            NickNameManager.instance.show();
        }
        else
        {
            NickNameManager.instance.hide();
        }

       
        if (socialRate)
        {
            SocialRateHUD.instance.show();
        }
        else
        {
            SocialRateHUD.instance.hide();
        }

       
        if (mainScreen)
        {
            MenuManager.instance.showMainScreen();
        }
        else
        {
            MenuManager.instance.hideMainScreen();
        }

        if(dayNightMusic)
        {
            Musics.instance.setDayNight();
        }
        else
        {
            Musics.instance.setMain();
        }
    }
}
