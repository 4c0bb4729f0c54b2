// Stand-in for the game engine (our own code, written from what src/ calls): Component,
// Behaviour (enabled) and MonoBehaviour (print, Invoke, IsInvoking).
namespace UnityEngine
{
    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }

        // Work a built-in component does each frame (the Animator advances its state).
        internal virtual void EngineUpdate() { }
        // Called when a built-in component is switched on (its object activated, or enabled set).
        internal virtual void EngineEnable() { }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (gameObject == null || Engine.building || !gameObject.activeInHierarchy) return;
                if (value) Engine.Awake(this);
                else Engine.Send(this, "OnDisable");
            }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && gameObject != null && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }

        public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }
    }
}
