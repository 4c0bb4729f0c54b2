/*
 * Tracks one timed bait at a time and shows its icon with a countdown. use stores the bait and its
 * expiry time, Update redraws the minutes and seconds each frame and clears the bait when time
 * runs out, and canUse and inUse let other code check that state. Types 5 and 6 also switch the
 * game clock.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class BaitManager : MonoBehaviour
{
    public GameObject view;
    public Text timeText;
    public Image image;

    static BaitManager instance;
    BaitValues actual;
    DateTime expiry;

    void Awake()
    {
        instance = this;
        view.gameObject.SetActive(false);
    }

    void Update()
    {
        if (actual != null)
        {
            // The span to expiry shrinks toward zero. For example, a 90-second
            // bait first reads 1:30.
            TimeSpan remaining = expiry.Subtract(DateTime.Now);
            timeText.text = ((int)remaining.TotalMinutes) + ":" + (remaining.Seconds).ToString("00");
            if (remaining.TotalSeconds <= 0)
            {
                actual = null;
                view.gameObject.SetActive(false);
            }
        }
    }

    public static bool canUse(string name)
    {
        BaitValues values = ItemsAttrs.get(name).o.GetComponent<BaitValues>();
        // Types up to 4 block each other: a new one is allowed only while no timed bait is
        // running. Higher types ignore the running bait.
        if (values.type <= 4)
            return instance.actual == null;
        // Type 5, which sets day, can be used only at night. Type 6, which sets night, can be used
        // only by day.
        if (values.type == 5 && !TimeSystem.isNight())
            return false;
        if (values.type == 6 && TimeSystem.isNight())
            return false;
        return true;
    }

    public static void use(string name)
    {
        ItemAttrs attrs = ItemsAttrs.get(name);
        BaitValues values = attrs.o.GetComponent<BaitValues>();
        // A bait with no duration skips the countdown and the logging and only applies its type
        // effect below.
        if (values.duration > 0)
        {
            instance.actual = values;
            instance.expiry = DateTime.Now.Add(TimeSpan.FromSeconds(instance.actual.duration));
            instance.image.sprite =  ItemsAttrs.get(name).spriteUI;
            instance.view.gameObject.SetActive(true);
            Analytics.LogEvent("Bait_Use", string.IsNullOrEmpty(attrs.analyticsName) ? attrs.name : attrs.analyticsName, 1);
            SocialController.instance.sendEvent("YOUR_BAIT_USE_EVENT_ID", 1);
        }
        switch (values.type)
        {
            case 5:
                TimeSystem.setToDay();
                break;
            case 6:
                TimeSystem.setToNight();
                break;
        }
    }

    public static BaitValues inUse()
    {
        if (instance == null)
            return null;
        return instance.actual;
    }

}
