using UnityEngine;

public class Disable : MonoBehaviour {

    // Use this for initialization
    void Start() {
    
    }

    // Update is called once per frame
    void Update() {
    
    }

    public void disable()
    {
        gameObject.SetActive(false);
    }
}
