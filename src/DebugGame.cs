/*
 * Holds a memText field and a counter, and its Update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugGame : MonoBehaviour {
    public Text memText;
    int i=0;

    void Update () {
        
    }
}
