// Stand-in for the game engine (our own code, written from what src/ calls): Resources over a
// registry that the host fills with Resources.Register(path, asset) (the path without extension,
// e.g. "Objects/Objects/Chair"). A path may hold assets of several types; Load<T> takes the one
// of type T. LoadAsync is done at once.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static class Resources
    {
        static readonly List<KeyValuePair<string, Object>> assets = new List<KeyValuePair<string, Object>>();

        // Host: registers an asset; a second asset of the same type at a path replaces the first.
        public static void Register(string path, Object asset)
        {
            assets.RemoveAll(a => a.Key == path && a.Value.GetType() == asset.GetType());
            assets.Add(new KeyValuePair<string, Object>(path, asset));
        }

        public static Object Load(string path) { return Load<Object>(path); }

        public static T Load<T>(string path) where T : Object
        {
            foreach (KeyValuePair<string, Object> a in assets) if (a.Key == path && a.Value is T t) return t;
            return null;
        }

        public static Object[] LoadAll(string path)
        {
            string folder = path.TrimEnd('/');
            List<Object> found = new List<Object>();
            foreach (KeyValuePair<string, Object> a in assets)
                if (folder.Length == 0 || a.Key.StartsWith(folder + "/")) found.Add(a.Value);
            return found.ToArray();
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return new ResourceRequest { asset = Load<T>(path), progress = 1, isDone = true };
        }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { progress = 1, isDone = true }; }
    }
}
