using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BackButton : MonoBehaviour {
    static List<BackButton> actives=new List<BackButton>();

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
        print(actives[actives.Count-1].name);
        actives[actives.Count-1].GetComponent<Button>().onClick.Invoke();
    }
}
