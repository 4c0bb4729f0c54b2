/*
 * Works like BackButton, except that back() deactivates the newest enabled object, and OnDisable
 * then drops it from the list. Its order numbers come from BackButton.enables, so both kinds share
 * one sequence.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BackHide : MonoBehaviour {
    static List<BackHide> actives=new List<BackHide>();
    int order;

    void Start()  {
    }


    void OnEnable()
    {
        actives.Add(this);
        order = ++BackButton.enables;
    }

    void OnDisable()
    {
        actives.Remove(this);
    }

    public static bool isBack()
    {
        return actives.Count>0;
    }

    public static int top()
    {
        return actives[actives.Count-1].order;
    }

    public static void back()
    {
        actives[actives.Count-1].gameObject.SetActive(false);
    }
}
