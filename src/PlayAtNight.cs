using UnityEngine;

public class PlayAtNight : MonoBehaviour {
    public string dayState;
    public string nightState;

    // Use this for initialization
    void Start () {
	
	}

    // Update is called once per frame
    void Update () {
	if (TimeSystem.isNight())
        {
            GetComponent<Animator>().Play(nightState);
        }
        else
        {
            GetComponent<Animator>().Play(dayState);
        }
	}
}
