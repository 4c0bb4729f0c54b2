/*
 * Holds a bait's duration, type and boost, with boost defaulting to 100.
 */
using UnityEngine;

public class BaitValues : MonoBehaviour {

    public float duration;
    public int type;

    public int boost = 100;

    void Start()
    {
        
    }
	
}
