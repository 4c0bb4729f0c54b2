using UnityEngine;

public class PCCanvas : MonoBehaviour {
    public float w=1920;
    public float h=1080;
    // Use this for initialization
    void Start () {
	    
	}
}
