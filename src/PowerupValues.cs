/*
 * Inspector data for a powerup: its type, duration and cooldown. The lifecycle methods are empty.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PowerupValues : MonoBehaviour {

    public int type;
    public float duration;
    public float cooldown;

    void Start () {
    }
	
    void Update () {	
    }
}
