// Stand-in for the game engine (our own code, written from what src/ calls): UnityEvent with runtime
// listeners and the persistent calls that the scene wiring sets (target, method name, an optional
// argument). The calls are serialized, so Instantiate copies them and points targets inside the
// cloned hierarchy at the clone. Invoke runs the persistent calls first, then the listeners.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public enum PersistentArgument { None, Int, Float, String, Bool, Object }

    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string method;
        public PersistentArgument mode;
        public int intArgument;
        public float floatArgument;
        public string stringArgument;
        public bool boolArgument;
        public Object objectArgument;

        object Argument()
        {
            switch (mode)
            {
                case PersistentArgument.Int: return intArgument;
                case PersistentArgument.Float: return floatArgument;
                case PersistentArgument.String: return stringArgument;
                case PersistentArgument.Bool: return boolArgument;
                default: return objectArgument;
            }
        }

        // A GameObject target: its own method (SetActive), else the first of its MonoBehaviours that has it.
        internal void Run()
        {
            if (!target) return;
            object[] args = mode == PersistentArgument.None ? null : new object[] { Argument() };
            if (target is GameObject g)
            {
                MethodInfo own = Find(typeof(GameObject), args);
                if (own != null) { Call(g, own, args); return; }
                foreach (Component c in g.components.ToArray())
                {
                    if (!(c is MonoBehaviour) || c.destroyed) continue;
                    MethodInfo m = Find(c.GetType(), args);
                    if (m != null) { Call(c, m, args); return; }
                }
                return;
            }
            MethodInfo found = Find(target.GetType(), args);
            if (found != null) Call(target, found, args);
        }

        MethodInfo Find(Type type, object[] args)
        {
            int n = args == null ? 0 : 1;
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != method) continue;
                    ParameterInfo[] p = m.GetParameters();
                    if (p.Length != n) continue;
                    if (n == 0) return m;
                    if (args[0] == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(args[0])) return m;
                }
            return null;
        }

        static void Call(object target, MethodInfo m, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }

    [Serializable]
    public class UnityEvent
    {
        [SerializeField] List<PersistentCall> m_Calls = new List<PersistentCall>();
        [NonSerialized] UnityAction listeners;

        public void AddListener(UnityAction call) { listeners += call; }

        /// <summary>
        /// Unity's UnityEvent has no such public method: persistent calls come from the Inspector
        /// or from the editor-only UnityEventTools, which take a delegate. Here only the method
        /// name is kept, and Run looks the method up by reflection on every Invoke.
        /// </summary>
        public void AddPersistentListener(Object target, string method) { m_Calls.Add(new PersistentCall { target = target, method = method }); }
        public void AddPersistentListener(Object target, string method, object argument)
        {
            PersistentCall c = new PersistentCall { target = target, method = method };
            if (argument is int i) { c.mode = PersistentArgument.Int; c.intArgument = i; }
            else if (argument is float f) { c.mode = PersistentArgument.Float; c.floatArgument = f; }
            else if (argument is string s) { c.mode = PersistentArgument.String; c.stringArgument = s; }
            else if (argument is bool b) { c.mode = PersistentArgument.Bool; c.boolArgument = b; }
            else { c.mode = PersistentArgument.Object; c.objectArgument = (Object)argument; }
            m_Calls.Add(c);
        }

        public void Invoke()
        {
            foreach (PersistentCall c in m_Calls.ToArray()) c.Run();
            listeners?.Invoke();
        }
    }
}
