/*
 * Clones a template item for each name on Awake, discards clones whose visible() check fails,
 * parents the rest under a group, then sorts them and places them after the group's existing
 * children.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemGenerator : MonoBehaviour {

    public BaseItem itemBase;
    public Transform group;
    public string[] names;
    public string section;
    // Start is called before the first frame update
    void Awake() {
        generate(names);
    }

    public void generate(string[] names) {
        // Children already in the group keep their slots; with 3 existing children, the sorted new
        // items take indices 3, 4 and so on.
        int start = group.childCount;
        List<BaseItem> list = new List<BaseItem>();

        foreach (string name in names) {
            BaseItem item = Object.Instantiate(itemBase).GetComponent<BaseItem>();
            item.name = name;
            item.section = section;
            if (!item.visible()) {
                Object.DestroyImmediate(item.gameObject);
                continue;
            }
            item.transform.SetParent(group, true);
            item.transform.localScale = itemBase.transform.localScale;
            item.gameObject.SetActive(true);
            list.Add(item);
        }

        list.Sort();
        for (int i = 0; i < list.Count; i++) {
            list[i].transform.SetSiblingIndex(start + i);
        }
    }

    // Update is called once per frame
    void Update() {
    }
}
