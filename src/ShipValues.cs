/*
 * Inspector data for one boat: prices in both currencies, rank requirements, floors, capacity and
 * sprite offset. Availability and stars are filled in at runtime by ShipsAttrs.
 */
using UnityEngine;
using System;

using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShipValues : MonoBehaviour {

    public string name;
    public int id;
    public Sprite sprite;
    public bool specialMoney;
    public int value;
    public int valuePC;
    public int floors;
    public int capacity;
    
    public int minRank;
    public int minRankPC;

    public string showName;

    public string analyticsName;

    public Vector2 originOffset;

    /// <summary>
    /// Not serialized, so it resets each run until ShipsAttrs.load sets it.
    /// </summary>
    [System.NonSerialized]
    public bool avalible;
    [System.NonSerialized]
    public int stars;

    public int getValue(){
        return value;
    }

    public bool isSpecial(){
        return specialMoney;
    }

    public int getMinRank(){
        return minRank;
    }
}
