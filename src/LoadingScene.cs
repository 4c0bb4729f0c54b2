using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour {
    AsyncOperation loading;
    public GameObject loadScreen;
    public GameObject loadBar;
    // Start is called before the first frame update
    void Start() {
        loading = SceneManager.LoadSceneAsync(1, LoadSceneMode.Single);
        loading.allowSceneActivation = false;
    }

    // Update is called once per frame
    void Update() {
        if (loadScreen.activeSelf) {    // load async
            loading.allowSceneActivation = true;
            loadBar.transform.localScale = new Vector3(loading.progress, 1, 1);
        }
    }
}
