/*
 * Describes one fishing map: display name, location, unlock price and rank, boss, and neighbouring
 * maps by name. isLocked exists only at runtime.
 */
using UnityEngine;
using System;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MapValues : MonoBehaviour {

    public string showName;

    [Space]
    public FishLocation location;
    [Space]
    public int price;
    public int minRank;
    public bool locked;

    public string boss;

    [Space]
    public string next;
    public string prev;

    [System.NonSerialized]
    public bool isLocked = true;
}
