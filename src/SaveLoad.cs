/*
 * Base for components that persist themselves, with subclasses supplying save and load. load runs
 * in Start, and save runs every 60 unscaled seconds, on disable and on destroy. The static helpers
 * save or reload every loaded instance.
 */
using UnityEngine;

public abstract class SaveLoad : MonoBehaviour {
    float lastSave;
    public abstract void save ();
    public abstract void load ();

    // Use this for initialization
    public virtual void Start () {
        load();
    }

    // Update is called once per frame
    public virtual void Update () {
        // lastSave starts at 0, so the first periodic save comes 60 unscaled seconds after
        // startup. A subclass that overrides Start or Update must call the base version to keep
        // this behaviour.
        if (Time.unscaledTime-lastSave>60)
        {
            save();
            lastSave=Time.unscaledTime;
        }
    }

    public virtual void saveRaw (DataHash data)
    {

    }

    public virtual void OnDestroy () {
        save();
    }

    public virtual void OnDisable () {
        save();
    }

    public static void reloadAll () {
        SaveLoad[] s=FindObjectsOfType<SaveLoad>();

        foreach (var i in s)
        {
            i.load();
        }
    }

    public static void saveAll () {
        SaveLoad[] s=FindObjectsOfType<SaveLoad>();

        foreach (var i in s)
        {
            i.save();
        }
    }
}
