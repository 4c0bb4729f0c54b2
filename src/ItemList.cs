/*
 * Holds inspector-set flags for which categories an object belongs to, plus an item type and a
 * fish part type; it runs no logic.
 */
using UnityEngine;

public class ItemList : MonoBehaviour {

    public bool isItem;
    public bool isObject;
    public bool isScenery;
    public ItemType type;

    [Space]
    public bool isFish;
    [Space]
    public bool isRod;
    [Space]
    public bool isShip;
    [Space]
    public bool isPart;
    public FishPartType partType;

    void Start() {
    }

    // Update is called once per frame
    void Update() {
    }
}
