/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class UnloadButton : MonoBehaviour {
	void Start () {
	
	}

	void Update () {
	
	}
}
