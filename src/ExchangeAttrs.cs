/*
 * Inspector struct pairing an exchange item's name with the fish it requires.
 */
using System;
using UnityEngine;

[System.Serializable]
public struct ExchangeAttrs{
    public string itemName;
    public MissionFishAttr[] fishes;
}
