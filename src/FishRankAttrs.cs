/*
 * A serializable set of bonuses that a fish rank adds: value, stars, a min/max number range and
 * drop chance.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

[System.Serializable]
public class FishRankAttrs
{
    public int addValue;
    public int addStars;

    public int addMinNumber;
    public int addMaxNumber;

    public float addDropChance;

}
