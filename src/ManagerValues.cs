/*
 * Holds inspector-set sounds, tint colors and a transparency used when placing, rotating, dragging
 * and selecting objects; Start and Update do nothing.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ManagerValues : MonoBehaviour {

    public AudioSource placeSound;
    public AudioSource rotateSound;

    public Color itemDragNormalColor = Color.white;
    public Color itemDragValidColor = Color.green;
    public Color itemDragInvalidColor = Color.red;
    public Color objectNormalColor = Color.white;
    public Color objectSelectColor = Color.blue;
    public float othersObjectsAlpha = 0.5f;

    void Start () {
    }

    void Update () {
    }
}
