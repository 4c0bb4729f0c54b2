/*
 * Serializable holder with the same battle and value fields as FishValues, plus ranks.
 */
using UnityEngine;

[System.Serializable]
public class FishRarityAttrs {
	public int minNumber;
	public int maxNumber;
	public int resistance;
	public float pullForce;
	public float barSpeedFactor;
	public float timeout;
	public int stars;
	public int value;
	public float dropChance;
	public int prob;

	public FishRankAttrs[] ranks;
}
