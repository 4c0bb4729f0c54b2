/*
 * Keeps a Toggle as the inverse of fullscreen. When the two agree the toggle has changed, so
 * windowed mode is applied.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindowedButton : MonoBehaviour {

    void Start()
    {
        GetComponent<Toggle>().isOn = !Screen.fullScreen;
    }

	void Update () {
        if(Screen.fullScreen == GetComponent<Toggle>().isOn)
        {
            Options.instance.setWindowed(GetComponent<Toggle>().isOn);
        }
    }
}
