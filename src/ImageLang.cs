/*
 * Each time it is enabled, shows the pt sprite when the system language is Portuguese and the en
 * sprite for any other language.
 */
using UnityEngine;

public class ImageLang : MonoBehaviour {
    public Sprite pt;
    public Sprite en;

    // Use this for initialization
    void Start () {
	
	}

    void OnEnable () {

        if (Application.systemLanguage==SystemLanguage.Portuguese)
        {
            GetComponent<SpriteRenderer>().sprite=pt;
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite=en;
        }
    }
}
