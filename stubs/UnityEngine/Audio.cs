// Stand-in for the game engine (our own code, written from what src/ calls): AudioSource and
// AudioMixer. No sound is played: a source counts as playing from Play until Stop, or for `length`
// seconds of real time unless it loops; a mixer keeps the values set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool loop;
        public float length = 1;
        bool playing;
        float startTime;

        public bool isPlaying { get { return playing && (loop || Time.unscaledTime - startTime < length); } }

        public void Play() { playing = true; startTime = Time.unscaledTime; }
        public void Stop() { playing = false; }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
}
