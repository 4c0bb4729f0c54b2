/*
 * Shows a loading overlay that hides itself once the timeout given to show passes in unscaled
 * time, unless hide is called first.
 */
using UnityEngine;

public class LoadingManager : MonoBehaviour
{
    public static LoadingManager instance;
    public GameObject view;
    float timeout;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (Time.unscaledTime > timeout && view.activeSelf)
            hide();
    }

    public void show(float timeout)
    {
        view.SetActive(true);
        this.timeout = Time.unscaledTime + timeout;
    }

    public void hide()
    {
        view.SetActive(false);
    }

}
