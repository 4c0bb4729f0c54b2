/*
 * While enabled, hides o. On disable it restores o to the active state it had when this was
 * enabled.
 */
using UnityEngine;

public class HideWhenShow : MonoBehaviour {
    public GameObject o;
    bool lastActive;

	void OnEnable () {
        if (o!=null)
        {
            lastActive=o.activeSelf;
            o.SetActive(false);
        }
	}

    void OnDisable () {
        if (o!=null)
        {
            o.SetActive(lastActive);
        }
    }
}
