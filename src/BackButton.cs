/*
 * Keeps enabled back buttons as a stack in enable order, and back() clicks the newest one. The
 * enable counter is shared with BackHide, so comparing the two top() values shows which was
 * enabled last.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class BackButton : MonoBehaviour {
    static List<BackButton> actives=new List<BackButton>();
    // Each BackButton or BackHide enabled takes the next number: the highest is the top-most.
    public static int enables;
    int order;

    void Start()  {
    }

    void OnEnable()
    {
        actives.Add(this);
        order = ++enables;
    }

    void OnDisable()
    {
        actives.Remove(this);
    }

    public static bool isBack()
    {
        return actives.Count>0;
    }

    /// <summary>
    /// Call only when isBack() is true, because an empty list has no last element.
    /// </summary>
    public static int top()
    {
        return actives[actives.Count-1].order;
    }

    public static void back()
    {
        print(actives[actives.Count-1].name);
        actives[actives.Count-1].GetComponent<Button>().onClick.Invoke();
    }
}
