/*
 * Serializable rank entry: a sprite and a maximum star count.
 */
using UnityEngine;
using System;

[Serializable]
public class Rank{
	public Sprite sprite;
	public int maxStars;
}
