/*
 * Counts enabled instances in a static counter. isLock() is true while at least one is enabled,
 * and the first enable and the last disable are logged.
 */
using UnityEngine;
using UnityEngine.Events;


public class LockShortcut : MonoBehaviour {
    
    static int lockCount;

    void OnEnable()
    {
        if (lockCount==0)
        {
            print("Lock Shortcut");
        }

        lockCount++;
    }

    void OnDisable()
    {
        lockCount--;

        if (lockCount==0)
        {
            print("Unlock Shortcut");
        }
    }

    public static bool isLock()
    {
        return ! (lockCount==0);
    }
}
