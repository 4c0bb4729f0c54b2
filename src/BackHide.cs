using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BackHide : MonoBehaviour {
    static List<BackHide> actives=new List<BackHide>();

    void Start()  {
    }


    void OnEnable()
    {
        actives.Add(this);
    }

    void OnDisable()
    {
        actives.Remove(this);
    }

    public static bool isBack()
    {
        return actives.Count>0;
    }

    public static void back()
    {
        actives[actives.Count-1].gameObject.SetActive(false);
    }
}
