using UnityEngine;

public class Transition : MonoBehaviour {

    static Transition t;
    static GameObject a, b;
    void Awake()
    {
        t = this;
        t.gameObject.SetActive(false);
    }

    public static void start(GameObject b)
    {
        Transition.b = b;
        b.SetActive(true);
    }

    bool showInterstitial;
	public static bool Play(GameObject b, bool showInterstitial = false)
    {
        if(t.gameObject.activeSelf)
        {
            if (a != null && a.activeSelf)
            {
                a.SetActive(false);
            }

            if (Transition.b != null && Transition.b.activeSelf)
            {
                Transition.b.SetActive(false);
            }

            t.gameObject.SetActive(false);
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
        

        
       
        t.gameObject.SetActive(true);
        t.showInterstitial = showInterstitial;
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

    public void finish() { t.gameObject.SetActive(false); }
}
