using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour {
    AsyncOperation o;
    public GameObject loadScreen;
    public GameObject loadBar;
    // Start is called before the first frame update
    void Start() {
        o = SceneManager.LoadSceneAsync(1, LoadSceneMode.Single);
        o.allowSceneActivation = false;
    }

    // Update is called once per frame
    void Update() {
        if (loadScreen.activeSelf) {    // load async
            o.allowSceneActivation = true;
            loadBar.transform.localScale = new Vector3(o.progress, 1, 1);
        }
    }
}
