/*
 * Radio-style highlight. Buttons sharing a groupName register in a static map. select turns every
 * member's Image white, then tints this button with selectColor.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SelectButton : MonoBehaviour {

    public string groupName;
    public Color selectColor;

    /// <summary>
    /// The map is static, so groups outlive any single screen; OnDestroy takes destroyed buttons
    /// out of their list.
    /// </summary>
    static Dictionary<string, List<SelectButton>> groups = new Dictionary<string, List<SelectButton>>();
    void Start()
    {
        if(!groups.ContainsKey(groupName))
        {
            groups[groupName] = new List<SelectButton>();
        }
        groups[groupName].Add(this);
    }

    public void select()
    {
        if(groups.ContainsKey(groupName))
        {
            foreach(SelectButton sb in groups[groupName])
            {
                sb.GetComponent<Image>().color = Color.white;
            }
        }
        GetComponent<Image>().color = selectColor;
    }

    void OnDestroy()
    {
        groups[groupName].Remove(this);
    }
}
