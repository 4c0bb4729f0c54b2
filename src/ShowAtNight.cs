using UnityEngine;

public class ShowAtNight : MonoBehaviour {
    public GameObject o;
    public bool invert;

    // Use this for initialization
    void Start () {
	    
	}

    // Update is called once per frame
    void Update () {
        bool visible=invert ? ! TimeSystem.isNight() : TimeSystem.isNight();

        if (o==null)
        {
            GetComponent<Renderer>().enabled=visible;
        }
        else
        {
            o.SetActive(visible);
        }
	}
}
