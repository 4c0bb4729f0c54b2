/*
 * Scene-wide money colors and the item price factor, reached through instance once Awake has run.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Values : MonoBehaviour {

    public static Values instance;

    public Color moneyColor;
    public Color specialMoneyColor;
    public Color starsColor;

    public float itemValueFactor;

    private void Awake() {
        instance = this;
    }
}
