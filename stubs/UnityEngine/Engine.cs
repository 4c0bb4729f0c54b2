// Stand-in for the game engine (our own code, written from what src/ calls): the frame loop and
// the lifecycle calls. The host steps the game with Engine.Frame(seconds): Start once before the
// first Update, FixedUpdate at Time.fixedDeltaTime steps of scaled time, Update, Invoke calls that
// are due, LateUpdate, then the objects destroyed during the frame and a scene load that was asked
// for. Engine.AddScene registers a scene builder under a name and the next build index;
// Engine.Quit ends the game as the engine does at quit (OnDisable and OnDestroy, then
// PlayerPrefs.Save).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int currentScene;
        internal static bool building;
        static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int pendingScene = -1;
        static float fixedTime;

        class Invocation { public MonoBehaviour target; public string method; public float time; }

        // Host: the root objects of the loaded scenes (those kept by DontDestroyOnLoad too), in creation order.
        public static GameObject[] Roots() { return objects.FindAll(g => g.transform.parent == null).ToArray(); }

        public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

        internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.Key == name); }

        internal static void RequestScene(int index) { pendingScene = index; }

        // Loads a scene now: the objects of the current scene go (but those kept by
        // DontDestroyOnLoad), the builder makes the new scene's objects, then they wake.
        public static void LoadSceneNow(int index)
        {
            pendingScene = -1;
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.scene != -1 && g.transform.parent == null) DestroyNow(g);
            currentScene = index;
            List<GameObject> before = new List<GameObject>(objects);
            building = true;
            try { scenes[index].Value(); }
            finally { building = false; }
            foreach (GameObject g in objects.ToArray())
                if (!before.Contains(g) && g.transform.parent == null && g.activeInHierarchy) Activate(g);
        }

        public static void Frame(float seconds)
        {
            Time.Advance(seconds);
            foreach (MonoBehaviour b in Behaviours()) if (!b.started && b.isActiveAndEnabled) Start(b);
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                fixedTime -= Time.fixedDeltaTime;
                foreach (MonoBehaviour b in Behaviours()) if (b.isActiveAndEnabled) Send(b, "FixedUpdate");
            }
            foreach (Component c in Components())
            {
                if (c.destroyed || !c.gameObject.activeInHierarchy) continue;
                if (c is MonoBehaviour b)
                {
                    if (!b.enabled) continue;
                    if (!b.started) Start(b);
                    Send(b, "Update");
                }
                else if (!(c is Behaviour h) || h.enabled) c.EngineUpdate();
            }
            foreach (Invocation i in invokes.ToArray())
            {
                if (i.time > Time.time) continue;
                invokes.Remove(i);
                if (i.target && i.target.gameObject.activeInHierarchy) Send(i.target, i.method);
            }
            foreach (MonoBehaviour b in Behaviours()) if (b.isActiveAndEnabled && b.started) Send(b, "LateUpdate");
            FlushDestroyed();
            AsyncOperation.Step();
            if (pendingScene >= 0) LoadSceneNow(pendingScene);
        }

        public static void Quit()
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.parent == null) DestroyNow(g);
            // OnApplicationQuit is not sent here; Unity sends it to behaviours before they are
            // disabled and destroyed at quit.
            PlayerPrefs.Save();
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (Component c in Components()) if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        static List<Component> Components()
        {
            List<Component> list = new List<Component>();
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy) list.AddRange(g.components);
            return list;
        }

        static void Start(MonoBehaviour b)
        {
            b.started = true;
            Send(b, "Start");
        }

        internal static void Awake(Component c)
        {
            if (c.destroyed) return;
            if (!c.awoken)
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            if (c is Behaviour b && b.enabled && c.gameObject.activeInHierarchy && !c.destroyed)
            {
                Send(c, "OnEnable");
                c.EngineEnable();
            }
        }

        internal static void Activate(GameObject g)
        {
            if (building) return;
            foreach (Component c in g.components.ToArray())
            {
                if (!g.activeInHierarchy) return;
                Awake(c);
            }
            foreach (Transform t in g.transform.children.ToArray())
                if (t.gameObject.activeSelf && g.activeInHierarchy) Activate(t.gameObject);
        }

        internal static void Deactivate(GameObject g)
        {
            if (building) return;
            foreach (Component c in g.components.ToArray())
                if (c.awoken && c is Behaviour b && b.enabled) Send(c, "OnDisable");
            foreach (Transform t in g.transform.children.ToArray())
                if (t.gameObject.activeSelf) Deactivate(t.gameObject);
        }

        internal static void QueueDestroy(Object o) { if (!toDestroy.Contains(o)) toDestroy.Add(o); }

        static void FlushDestroyed()
        {
            while (toDestroy.Count > 0)
            {
                Object o = toDestroy[0];
                toDestroy.RemoveAt(0);
                if (o) DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) Deactivate(g);
                DestroyTree(g);
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c.gameObject.activeInHierarchy && c.awoken && c is Behaviour b && b.enabled) Send(c, "OnDisable");
                if (c.awoken) Send(c, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void DestroyTree(GameObject g)
        {
            foreach (Component c in g.components.ToArray()) if (c.awoken) Send(c, "OnDestroy");
            foreach (Transform t in g.transform.children.ToArray()) DestroyTree(t.gameObject);
            foreach (Component c in g.components) c.destroyed = true;
            g.destroyed = true;
            objects.Remove(g);
            invokes.RemoveAll(i => i.target.gameObject == g);
        }

        internal static void AddInvoke(MonoBehaviour b, string method, float time)
        {
            invokes.Add(new Invocation { target = b, method = method, time = Time.time + time });
        }

        internal static bool IsInvoking(MonoBehaviour b, string method)
        {
            return invokes.Exists(i => ReferenceEquals(i.target, b) && i.method == method);
        }

        // The method a message of that name reaches: the most derived one, public or not, with no
        // parameter or one.
        internal static MethodInfo FindMessage(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == 0)) found = m;
            messages[(type, name)] = found;
            return found;
        }

        internal static void Send(Component c, string name)
        {
            if (!(c is MonoBehaviour)) return;
            MethodInfo m = FindMessage(c.GetType(), name);
            if (m != null && m.GetParameters().Length == 0) Call(c, m, null);
        }

        // Calls into the game's code; an exception is logged and the frame goes on, as the engine does.
        internal static void Call(Component c, MethodInfo m, object[] args)
        {
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Advances only with the seconds passed to Engine.Frame, not with the wall clock as
        /// Unity's does.
        /// </summary>
        public static float realtimeSinceStartup { get; private set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;

        internal static void Advance(float seconds)
        {
            unscaledDeltaTime = seconds;
            // deltaTime is taken as given and not capped by a maximumDeltaTime as in Unity, so a
            // long frame also runs as many FixedUpdate steps as fit into it.
            deltaTime = seconds * timeScale;
            unscaledTime += seconds;
            realtimeSinceStartup += seconds;
            time += deltaTime;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard error instead of the Unity console and log file.
        /// </summary>
        public static void Log(object message) { Console.Error.WriteLine(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Written the same way as Log, with nothing marking it as an error.
        /// </summary>
        public static void LogError(object message) { Log(message); }
        public static void LogException(Exception e) { Console.Error.WriteLine(e.ToString()); }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute
    {
        /// <summary>
        /// Only the parameterless form exists here; Unity's SpaceAttribute also has a constructor
        /// taking a height.
        /// </summary>
        public SpaceAttribute() { }
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored and no component is added, whereas Unity adds the required component
        /// when this one is added.
        /// </summary>
        public RequireComponent(Type type) { }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
}
