using UnityEngine;

public class ScalePlatform : MonoBehaviour {
    public float PC=1.69f;
    public float mobile=1.0f;

    // Use this for initialization
    void Start () {
        gameObject.transform.localScale=gameObject.transform.localScale*mobile;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
