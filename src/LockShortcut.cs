using UnityEngine;
using UnityEngine.Events;


public class LockShortcut : MonoBehaviour {
    
    static int k;

    void OnEnable()
    {
        if (k==0)
        {
            print("Lock Shortcut");
        }

        k++;
    }

    void OnDisable()
    {
        k--;

        if (k==0)
        {
            print("Unlock Shortcut");
        }
    }

    public static bool isLock()
    {
        return ! (k==0);
    }
}
