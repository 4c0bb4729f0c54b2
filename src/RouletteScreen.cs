/*
 * Runs a prize wheel. show loads a RouletteButton's rewards and sprites and leaves the wheel idle.
 * A roll starts after buy spends value money, or through Reward after a video. Update ramps the
 * spin up to a random speed, lets friction slow it to zero, then processes the reward under the
 * pointer and shows it on RewardScreen. The flags finish and rolling set the phase: finish true
 * means idle, rolling false means speeding up and rolling true means slowing down. While the
 * screen is open, Update also mirrors ad availability onto the video button and its "or" label.
 */
using UnityEngine;
using UnityEngine.UI;

public class RouletteScreen : MonoBehaviour {

	public GameObject screen;
    public Image NPC;
    public Image roulette;
    public Image border;
    public GameObject buttons;
    public GameObject or;
    public GameObject videoButton;

    public float minSpeed=1,maxSpeed=2, accel, friction = 1;

    public Text valueText;
    public int value;

    public int[] rewards;

    static RouletteScreen instance;
   
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        valueText.text = value.ToString();
        startRotation = roulette.transform.localRotation;
    }

    float speed;
    float toSpeed;
    
    bool rolling;
    bool finish;
    float rotation;
    Quaternion startRotation;
    bool active;
    MissionRewardAttr[] wheelRewards;
    void Update()
    {
        if(screen.activeSelf && !finish)
        {
            if(rolling)
            {
                // Moves speed toward zero by at most friction per second of frame time, so the
                // wheel coasts to a stop.
                speed += Mathf.Clamp(0-speed, -friction*Time.deltaTime, friction*Time.deltaTime);
                if(speed<=0)
                {
                    // The wheel has 16 slices of 22.5 degrees, so wheelRewards needs 16 entries.
                    // Rotation falls as the wheel spins, so it is negated and wrapped into 0-360.
                    // For example, rotation -400 gives 40, and 40 / 22.5 = 1.77 picks slot 1.
                    MissionRewardAttr reward = wheelRewards[(int)((Mathf.Repeat(-rotation,360))/22.5f)];
                    reward.process();
                    finish = true;
                    buttons.SetActive(true);
                    MenuManager.instance.enableBack();
                    RewardScreen.show(TextLang.get("earned"), reward, Color.white, Color.black);
                }
            }
            else
            {
                // Ramps speed toward toSpeed at accel per second; reaching it switches to the
                // slowing phase.
                speed += Mathf.Clamp(toSpeed-speed, -accel * Time.deltaTime, accel * Time.deltaTime);
                if (speed>=toSpeed)
                {
                    rolling = true;
                }
            }

        
            // speed is subtracted once per frame, so its unit is degrees per frame.
            rotation -= speed;
            // Resetting to the start rotation before Rotate makes rotation an absolute angle
            // instead of adding up frame after frame.
            roulette.transform.localRotation = startRotation;
            roulette.transform.Rotate(Vector3.forward, rotation);
        }

        // active records that show ran, so the first frame after the screen closes restores the
        // map buttons once.
        if(!screen.activeSelf && active)
        {
            active = false;
            MapScreen.showButtons();
        }

        if(screen.activeSelf)
        {
            if(videoButton != null && videoButton.activeSelf != AdsManager.adLoaded())
            {
                videoButton.SetActive(AdsManager.adLoaded());
            }

            if(videoButton != null && or.activeSelf!= videoButton.activeSelf) { or.SetActive(videoButton.activeSelf); }
        }
    }

    public void startRoll()
    {
        buttons.SetActive(false);
        speed = 0;
        // Picks a random peak speed, and finish false lets Update begin speeding up from zero.
        toSpeed = Random.Range(minSpeed, maxSpeed);
        rolling = false;
        finish = false;

        // Back stays disabled during the spin and is enabled again when the result is chosen in
        // Update.
        MenuManager.instance.disableBack();
    }

    public void buy()
    {
        if(Money.canRemove(value))
        {
            Analytics.LogEvent("Roulette", "Money", 1);
            Sounds.PlayBuySellSucess();
            Money.remove(value, null);
            startRoll();
        }
        else
        {
            Sounds.PlayBuySellFailed();
        }
    }



    public void video()
    {
        if (!AdsManager.adLoaded())
        {
            MsgManager.show(TextLang.get("video_wait"));
        }
        else
        {
            AdsManager.Show(this.gameObject);
        }
    }

    /// <summary>
    /// Starts a free roll after logging the video event.
    /// </summary>
    void Reward()
    {
        Analytics.LogEvent("Roulette", "Video", 1);

        SocialController.instance.sendEvent("EVENT_ID_PLACEHOLDER", 1);

        startRoll();
    }

    public static void show(RouletteButton b)
    {
        instance.screen.SetActive(true);
        instance.active = true;

        // finish true keeps Update from spinning until a roll starts; rotation and the wheel
        // transform return to the start.
        instance.finish = true;
        instance.rotation = 0;
        instance.buttons.SetActive(true);
        instance.roulette.transform.localRotation = instance.startRotation;

        instance.wheelRewards = b.rewards;
        instance.roulette.sprite = b.sprite;
        instance.border.sprite = b.border;
        instance.NPC.gameObject.SetActive(b.NPC != null);
        instance.NPC.sprite = b.NPC;

        MapScreen.hideButtons();
        MainCamera.moveToPos(b.transform.position);
    }

    public void hide()
    {
        // Closing the screen lets Update's active check restore the map buttons.
        screen.SetActive(false);
        MainCamera.unlockMove();

    }
}
