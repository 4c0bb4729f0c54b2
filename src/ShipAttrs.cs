/*
 * Plain serializable record of one ship's stats and prices, holding data only with no behavior
 * beyond default construction.
 */
using System;
using UnityEngine;

[Serializable]
public class ShipAttrs
{
	public string name;
	public int id;
	public Sprite sprite;
	[HideInInspector]
	public bool avalible;
	public int value;
	public int coins;
	public int floors;
	public int capacity;
	public int minRank;
	public float stars;
	public string showName;

	public ShipAttrs ()
	{
	}
}
