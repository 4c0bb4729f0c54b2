/*
 * On enable, if any pc or mobile objects are listed, hides every pc one and shows every mobile
 * one. With both lists empty, an object flagged PC hides itself.
 */
using UnityEngine;

public class ShowHidePlatform : MonoBehaviour {

    public GameObject[] pc;
    public GameObject[] mobile;
    public bool PC;


    void OnEnable () {
        if ((pc.Length>0) || (mobile.Length>0))
        {
            foreach (var i in pc)
            {
                i.SetActive(false);    
            }
            foreach (var i in mobile)
            {
                i.SetActive(true);
            }
        }
        else if (PC)
        {
            gameObject.SetActive(false);
        }
    }
}
