// Stand-in for the game engine (our own code, written from what src/ calls): Application (the
// platform the game runs on, the saved-data folder, links opened: logged, quit),
// SceneManager over the scenes that the host registers with Engine.AddScene, and AsyncOperation.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer, LinuxPlayer, IPhonePlayer }
    public enum SystemLanguage { English, Portuguese }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static string persistentDataPath = AppContext.BaseDirectory;
        public static bool quitRequested { get; private set; }

        public static void OpenURL(string url) { Debug.Log("Link opened: " + url); }
        public static void Quit() { quitRequested = true; }
    }

    public class AsyncOperation
    {
        static readonly List<AsyncOperation> running = new List<AsyncOperation>();
        internal int scene = -1;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;

        internal AsyncOperation Run() { running.Add(this); return this; }

        // Each frame a scene load goes on: ready (0.9) after one frame, loaded once activation is allowed.
        internal static void Step()
        {
            foreach (AsyncOperation o in running.ToArray())
            {
                if (o.scene < 0) { o.progress = 1; o.isDone = true; running.Remove(o); continue; }
                o.progress = Mathf.Max(o.progress, 0.9f);
                if (!o.allowSceneActivation) continue;
                running.Remove(o);
                Engine.RequestScene(o.scene);
                o.progress = 1; o.isDone = true;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static void LoadScene(string name) { Engine.RequestScene(Engine.SceneIndex(name)); }
        public static AsyncOperation LoadSceneAsync(int index, LoadSceneMode mode)
        {
            return new AsyncOperation { scene = index }.Run();
        }
    }
}
