using UnityEngine;

public class ShowAtNight : MonoBehaviour {
    public GameObject o;
    public bool invert;

    // Use this for initialization
    void Start () {
	    
	}

    // Update is called once per frame
    void Update () {
        bool s=invert ? ! TimeSystem.isNight() : TimeSystem.isNight();

        if ((Object)o==null)
        {
            GetComponent<Renderer>().enabled=s;
        }
        else
        {
            o.SetActive(s);
        }
	}
}
