/*
 * Shows a popup when a fish's known flag changes. Start copies every flag, and Update compares
 * that copy with the live flags. On the first difference it updates the copy, shows the fish's
 * sprite and logs the discovery.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishFoundManager : MonoBehaviour
{
    public GameObject screen;
    public Image fishImage;

    bool[] lastKnow;
    static int delay = 5;
    int delayIteration=0;


    void Start()
    {
        lastKnow = new bool[FishsAttrs.attrs.fishsAttrs.Length];
        for (int i = 0; i < lastKnow.Length; i++)
            lastKnow[i] = (FishsAttrs.attrs.fishsAttrs[i].know);
    }

    void Update()
    {
        if (MultiplayerSocial.instance.isView() || !TutorialManager.isFinish())
            return;

        // Checks only every fifth frame that reaches this point. Frames that return earlier do not
        // advance the counter.
        if (delayIteration++ % delay != 0)
            return;

        if (!screen.activeSelf)
        {
            // Each popup shows one fish, and any other changes wait until hide closes the screen.
            for (int i = 0; i < lastKnow.Length; i++)
            {
                if (lastKnow[i] != FishsAttrs.attrs.fishsAttrs[i].know)
                {
                    lastKnow[i] = FishsAttrs.attrs.fishsAttrs[i].know;
                    screen.SetActive(true);
                    fishImage.sprite = FishsAttrs.attrs.fishsAttrs[i].sprite;
                    Analytics.LogEvent("Fish_discovered", FishsAttrs.attrs.fishsAttrs[i].name, 1);
                    break;
                }
            }
        }
    }

    public void hide()
    {
        screen.SetActive(false);
    }

}
