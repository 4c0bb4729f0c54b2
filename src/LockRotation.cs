using UnityEngine;

public class LockRotation : MonoBehaviour {
    Quaternion r;

	// Use this for initialization
	void Start () {
        r=transform.rotation;

	}
	
	// Update is called once per frame
	void Update () {
        transform.rotation=r;
	}
}
