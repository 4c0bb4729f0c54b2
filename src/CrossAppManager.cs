/*
 * Shows a cross-promotion button at intervals until the player presses it once. The button waits
 * interval minutes of unscaled time, stays up for showDuration seconds, then hides and starts the
 * wait again. press saves a lasting flag and opens AskManager with this object as target, so Yes
 * or No receives the answer.
 */
using UnityEngine;
using UnityEngine.Events;

public class CrossAppManager : MonoBehaviour
{
    public GameObject button;
    public float interval;
    public float showDuration;

    bool pending;
    static CrossAppManager instance;

    /// <summary>
    /// no tempo delta unscalado;
    /// </summary>
    float lastHideTime = 0, shownTime = 0;

    // Use this for initialization
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Zero means the prompt has not been answered yet, and press writes 1.
        pending = SecurePrefs.instance.getInt("CrossApp", 0, true) == 0;
        button.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        bool visible = pending && TutorialManager.isFinish() && !SubscribeManager.instance.isShow();
        if (visible && !button.activeSelf)
        {
            // interval is in minutes while showDuration is in seconds. Because lastHideTime starts at 0, the
            // first appearance comes interval minutes after startup.
            if (Time.unscaledTime - lastHideTime > interval * 60f)
            {
                button.SetActive(true);
                shownTime = Time.unscaledTime;
            }
        }
        // Hiding here leaves lastHideTime unchanged, so the button returns as soon as the conditions hold
        // again.
        if (!visible && button.activeSelf)
        {
            button.SetActive(false);
        }
        if (button.activeSelf && Time.unscaledTime - shownTime > showDuration)
        {
            lastHideTime = Time.unscaledTime;
            button.SetActive(false);
        }
    }

    public void Yes()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.solrilia.medievallife");
    }

    public void No()
    {

    }

    public void press()
    {
        lastHideTime = Time.unscaledTime;
        button.SetActive(false);
        pending = false;
        SecurePrefs.instance.set("CrossApp", 1, true);
        AskManager.show(TextLang.get("cross_app"), gameObject);
    }
}
