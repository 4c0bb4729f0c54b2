// Stand-in for the game engine (our own code, written from what src/ calls): Input, with the state
// the host sets. Host: Input.PressButton(name) makes GetButtonDown(name) true until Input.EndFrame(),
// which the host calls after each Engine.Frame; Input.SetAxis(name, value) holds until set again
// (axes not set read 0); Input.SetTouches(positions) sets the fingers on the screen (no arguments:
// none).
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        static readonly HashSet<string> pressed = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static Touch[] touches = new Touch[0];

        public static void PressButton(string name) { pressed.Add(name); }
        public static void EndFrame() { pressed.Clear(); }
        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static void SetTouches(params Vector2[] positions)
        {
            touches = new Touch[positions.Length];
            for (int i = 0; i < positions.Length; i++) touches[i].position = positions[i];
        }

        public static bool GetButtonDown(string buttonName) { return pressed.Contains(buttonName); }
        public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }
}
