/*
 * Switches between the normal and multiplayer object sets, on enable and every frame. The
 * multiplayer set is shown when social is ticked and the social view is open, or when battle is
 * ticked and a battle is active. Otherwise the normal set is shown.
 */
using UnityEngine;

public class ShowHideMultiplayer : MonoBehaviour {
	public bool battle;
	public bool social;
	public GameObject[] normal;
	public GameObject[] multiplayer;

    void OnEnable () {
        Update();
    }
	// Update is called once per frame
	void Update () {

        // Until both multiplayer singletons exist, nothing is changed and the objects keep their
        // current state.
        if (MultiplayerSocial.instance == null || MultiplayerBattleManager.instance == null)
        {
            return;    
        }

        if ((social && MultiplayerSocial.instance.isView())||(battle && MultiplayerBattleManager.instance.active))
        {
            foreach (var i in normal)
            {
                // SetActive is called only when the state differs, so objects already in the right
                // state are left alone each frame.
                if (i.activeSelf)
                {
                    i.SetActive(false);
                }
            }

            foreach (var i in multiplayer)
            {
                if (!i.activeSelf)
                {
                    i.SetActive(true);
                }

            }
        }
        else
        {
            foreach (var i in multiplayer)
            {
                if (i.activeSelf)
                {
                    i.SetActive(false);
                }

            }

            foreach (var i in normal)
            {
                if (!i.activeSelf)
                {
                    i.SetActive(true);
                }
            }
        }
	}
}
