using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SelectButton : MonoBehaviour {

    public string groupName;
    public Color selectColor;

    static Dictionary<string, List<SelectButton>> hash = new Dictionary<string, List<SelectButton>>();
    void Start()
    {
        if(!hash.ContainsKey(groupName))
        {
            hash[groupName] = new List<SelectButton>();
        }
        hash[groupName].Add(this);
    }

    public void select()
    {
        if(hash.ContainsKey(groupName))
        {
            foreach(SelectButton sb in hash[groupName])
            {
                sb.GetComponent<Image>().color = Color.white;
            }
        }
        GetComponent<Image>().color = selectColor;
    }

    void OnDestroy()
    {
        hash[groupName].Remove(this);
    }
}
