/*
 * A singleton screen transition. Play cuts short any transition already running, records the
 * outgoing and incoming screens, and activates the transition object. exit then hides the old
 * screen, showing an interstitial if requested. enter shows the new screen, and finish turns the
 * transition off. start sets the first screen with no transition.
 */
using UnityEngine;

public class Transition : MonoBehaviour {

    static Transition instance;
    static GameObject previous, current;
    void Awake()
    {
        instance = this;
        instance.gameObject.SetActive(false);
    }

    public static void start(GameObject screen)
    {
        current = screen;
        screen.SetActive(true);
    }

    bool showInterstitial;
	public static bool Play(GameObject screen, bool showInterstitial = false)
    {
        // A running transition is cut short by hiding both of its screens and the transition
        // itself.
        if(instance.gameObject.activeSelf)
        {
            if (previous != null && previous.activeSelf)
            {
                previous.SetActive(false);
            }

            if (current != null && current.activeSelf)
            {
                current.SetActive(false);
            }

            instance.gameObject.SetActive(false);
        }

        previous = current;
        current = screen;

        // The outgoing screen is kept visible under the transition, and the incoming one stays
        // hidden until enter.
        if (previous != null && !previous.activeSelf)
        {
            previous.SetActive(true);
        }

        if (current != null && current.activeSelf)
        {
            current.SetActive(false);
        }
        

        
       
        instance.gameObject.SetActive(true);
        instance.showInterstitial = showInterstitial;
        return true;
    }

    /// <summary>
    /// Returns the destination screen, even while a transition is still running.
    /// </summary>
    public static GameObject actual() { return current; }

    public void exit()
    {
        if (previous != null)
        {
            previous.SetActive(false);
        }
		
		if (showInterstitial)
		{
			AdsManager.ShowInterstitial();
		}
    }

    public void enter()
    {
        if(current!=null)
        {
            current.SetActive(true);
        }
    }

    public void finish() { instance.gameObject.SetActive(false); }
}
