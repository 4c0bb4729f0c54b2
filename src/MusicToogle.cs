using UnityEngine;
using UnityEngine.UI;

public class MusicToogle : MonoBehaviour {
	// Use this for initialization
	void Start () {
		GetComponent<Toggle>().isOn = Sounds.getMusic();
	}
	
	// Update is called once per frame
	void Update () {
		if (Sounds.getMusic() != GetComponent<Toggle>().isOn) {
			Sounds.setMusic(GetComponent<Toggle>().isOn);
		}
	}
}
