// Stand-in for the game engine (our own code, written from what src/ calls): Animator. Nothing
// moves; a state only has a length, a loop flag and events (a time in seconds into the state and
// a method name), which the host sets with AddState. The first state added is the default one: it
// starts from 0 each time the object (or the Animator) is switched on. normalizedTime grows by
// Time.deltaTime * speed / length each frame (past 1 for any state, as in the engine); when the time
// passes an event's time the method is sent to the object with SendMessage, as clip events are, and
// a looping state sends its events again on every loop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Serializable]
    public class AnimEvent
    {
        public float time;
        public string function;
    }

    [Serializable]
    public class AnimatorState
    {
        public string name;
        public float length = 1;
        public bool loop;
        public List<AnimEvent> events = new List<AnimEvent>();
    }

    public struct AnimatorStateInfo
    {
        readonly string stateName;
        public float normalizedTime { get; }
        internal AnimatorStateInfo(string stateName, float normalizedTime) { this.stateName = stateName; this.normalizedTime = normalizedTime; }
        public bool IsName(string name) { return stateName == name; }
    }

    public class Animator : Behaviour
    {
        public List<AnimatorState> states = new List<AnimatorState>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        AnimatorState current;
        float time;

        public float speed { get; set; } = 1;

        // Host: adds a state; timeAndFunctionPairs are (seconds into the state, method name) pairs.
        public void AddState(string name, float length, bool loop, params object[] timeAndFunctionPairs)
        {
            AnimatorState s = new AnimatorState { name = name, length = length, loop = loop };
            for (int i = 0; i + 1 < timeAndFunctionPairs.Length; i += 2)
                s.events.Add(new AnimEvent { time = Convert.ToSingle(timeAndFunctionPairs[i]), function = (string)timeAndFunctionPairs[i + 1] });
            s.events.Sort((a, b) => a.time.CompareTo(b.time));
            states.Add(s);
        }

        bool restart = true;

        // Switched on again (its object activated, or enabled set): the default state starts over.
        internal override void EngineEnable() { restart = true; }

        void Sync()
        {
            if (!restart && current != null) return;
            restart = false;
            current = states.Count > 0 ? states[0] : null;
            time = 0;
        }

        public void Play(string stateName)
        {
            Sync();
            if (current != null && current.name == stateName) return;
            current = states.Find(s => s.name == stateName) ?? new AnimatorState { name = stateName };
            time = 0;
        }

        public void SetFloat(string name, float value) { floats[name] = value; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Sync();
            if (current == null) return new AnimatorStateInfo(null, 0);
            return new AnimatorStateInfo(current.name, current.length > 0 ? time / current.length : 1);
        }

        internal override void EngineUpdate()
        {
            Sync();
            if (current == null) return;
            AnimatorState s = current;
            float from = time;
            time += Time.deltaTime * speed;
            if (time <= from) return;
            bool loops = s.loop && s.length > 0;
            int first = loops ? (int)Math.Floor(from / s.length) : 0, last = loops ? (int)Math.Floor(time / s.length) : 0;
            for (int k = first; k <= last; k++)
                foreach (AnimEvent e in s.events.ToArray())
                {
                    float at = k * s.length + e.time;
                    if (at < from || at >= time) continue;
                    gameObject.SendMessage(e.function, SendMessageOptions.DontRequireReceiver);
                    if (current != s || restart || !enabled || !gameObject.activeInHierarchy) return;
                }
        }
    }
}
