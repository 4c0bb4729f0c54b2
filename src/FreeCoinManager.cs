/*
 * Offers a rewarded-ad button that grants one coin. Update alternates between two phases of
 * unscaled time: mode 0 is a window of showDuration seconds in which the button may appear, and
 * mode 1 is a hidden pause of interval seconds. The button appears only in mode 0, and only while
 * show has allowed it, the tutorial is finished and an ad is loaded.
 */
using UnityEngine;
using UnityEngine.Events;

public class FreeCoinManager : MonoBehaviour
{
    public GameObject button;
    public float interval;
    public float showDuration;

    bool canShow;
    int mode;
    static FreeCoinManager instance;

    /// <summary>
    /// no tempo delta unscalado;
    /// </summary>
    float switchTime = 0,recheck_t=0;

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Because switchTime starts at 0, the first Update finds the time passed, enters mode 0, reloads
        // the ad and opens the first window.
        mode = 1;
        button.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (mode == 0)
        {
            if (Time.unscaledTime > switchTime)
            {
                mode = 1;
                switchTime = Time.unscaledTime + interval;
            }
        }
        else if (Time.unscaledTime > switchTime)
        {
            mode = 0;
            AdsManager.forceReload();
            switchTime = Time.unscaledTime + showDuration;
        }
        bool visible = canShow && TutorialManager.isFinish() && AdsManager.adLoaded() && mode == 0;
        if(visible != button.activeSelf)
            button.SetActive(visible);
    }

    public static void show()
    {
        // This is checked only at the call, so later multiplayer or battle changes take effect
        // only after the next call to show or hide.
        instance.canShow = !MultiplayerSocial.instance.isView() && !MultiplayerBattleManager.instance.active;
    }

    public static void hide()
    {
        instance.canShow = false;
    }

    public void press()
    {
        AdsManager.Show(gameObject);
    }

    void Reward()
    {
        // Builds a coin reward of value 1, applies it, shows the reward screen and logs the
        // rewarded video.
        MissionRewardAttr rewards = new MissionRewardAttr();
        rewards.coin = true;
        rewards.value = 1;
        rewards.process();
        RewardScreen.show(TextLang.get("earned"), rewards, Color.black, Color.white, null);
        Analytics.LogEvent("Rewarded_Video");
        SocialController.instance.sendEvent("YOUR_REWARDED_VIDEO_EVENT_ID", 1);
    }

}
