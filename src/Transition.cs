using UnityEngine;

public class Transition : MonoBehaviour {

    static Transition instance;
    static GameObject a, b;
    void Awake()
    {
        instance = this;
        instance.gameObject.SetActive(false);
    }

    public static void start(GameObject b)
    {
        Transition.b = b;
        b.SetActive(true);
    }

    bool showInterstitial;
	public static bool Play(GameObject b, bool showInterstitial = false)
    {
        if(instance.gameObject.activeSelf)
        {
            if (a != null && a.activeSelf)
            {
                a.SetActive(false);
            }

            if (Transition.b != null && Transition.b.activeSelf)
            {
                Transition.b.SetActive(false);
            }

            instance.gameObject.SetActive(false);
        }

        a = Transition.b;
        Transition.b = b;

        if (a != null && !a.activeSelf)
        {
            a.SetActive(true);
        }

        if (Transition.b != null && Transition.b.activeSelf)
        {
            Transition.b.SetActive(false);
        }
        

        
       
        instance.gameObject.SetActive(true);
        instance.showInterstitial = showInterstitial;
        return true;
    }

    public static GameObject actual() { return b; }

    public void exit()
    {
        if (a != null)
        {
            a.SetActive(false);
        }
		
		if (showInterstitial)
		{
			AdsManager.ShowInterstitial();
		}
    }

    public void enter()
    {
        if(b!=null)
        {
            b.SetActive(true);
        }
    }

    public void finish() { instance.gameObject.SetActive(false); }
}
