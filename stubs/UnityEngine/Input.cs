// Stand-in for the game engine (our own code, written from what src/ calls): Input, with the state
// the host sets. Host: Input.PressButton(name) makes GetButtonDown(name) true until Input.EndFrame(),
// which the host calls after each Engine.Frame; axes read 0 and no finger is on the screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position { get; }
    }

    public static class Input
    {
        static readonly HashSet<string> pressed = new HashSet<string>();
        static Touch[] touches = new Touch[0];

        public static void PressButton(string name) { pressed.Add(name); }
        public static void EndFrame() { pressed.Clear(); }

        public static bool GetButtonDown(string buttonName) { return pressed.Contains(buttonName); }
        public static float GetAxisRaw(string axisName) { return 0; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }
}
