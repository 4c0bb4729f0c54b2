using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour {

    // Use this for initialization
    void Start () {
        SceneManager.LoadScene("Game");
    }
    
    // Update is called once per frame
    void Update () {
    
    }
}
