/*
 * Keeps one of three tracks playing: setMain fixes the main track, and setDayNight makes Update
 * follow TimeSystem between the day and night tracks.
 */
using UnityEngine;

public class Musics : MonoBehaviour {
	public static Musics instance;

	public AudioSource dayMusic;
	public AudioSource nightMusic;
	public AudioSource mainMusic;

	bool dayNight;

	void Awake(){
		instance = this;
	}

	void Update(){
		if (dayNight) {
			play (TimeSystem.isNight () ? nightMusic : dayMusic);
		}
	}

	public void setDayNight(){
		dayNight = true;
		play (TimeSystem.isNight () ? nightMusic : dayMusic);
	}

	public void setMain(){
		dayNight = false;
		play (mainMusic);
	}

	void play(AudioSource music){
		foreach (AudioSource s in new AudioSource[]{dayMusic, nightMusic, mainMusic}) {
			if (s != music && s.isPlaying) {
				s.Stop ();
			}
		}
		// The check keeps a track that already plays from restarting every frame.
		if (!music.isPlaying) {
			music.Play ();
		}
	}
}
