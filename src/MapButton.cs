/*
 * Forwards an OnClick message to the onClick event set in the Inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class MapButton : MonoBehaviour {

	public UnityEvent onClick;

	void Start () {

	}
	
	void Update () {
	}
	void OnClick(){
		onClick.Invoke ();
	}
}
