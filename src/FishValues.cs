/*
 * Holds one fish kind's tuning values and the player's catch count for it; both add overloads
 * check that count against the capacity from Globals.ships.getAttrs() and show a limit message
 * when full.
 */
using System;
using UnityEngine;

[Serializable]
public class FishValues : MonoBehaviour
{
	public string name;
	public Sprite sprite;
	public Sprite hideSprite;
	public int rarity;
	public bool day = true;
	public bool night = false;
	[HideInInspector]
	public int quantity;
	[HideInInspector]
	public int startValue;
	public int value;
	public int resistance;
	public int minNumber = 1;
	public int maxNumber = 2;
	public float minSize = 0.5f;
	public float maxSize = 1f;
	public float pullForce;
	public float timeout;
	public int stars;
	public bool fixedPrice = false;
	public string showName;
	public int rank;
	public FishLocation location;
	public bool boss;
	// A legendary fish: LendaryFishGenerator brings it, FishMap and generated missions leave it out.
	public bool lend;
	public float dropChance;
	public float barSpeedFactor;
	public int addMinNumber;
	public int addMaxNumber;
	public int addResistance;
	public float addPullForce;
	public float addBarSpeed;
	[HideInInspector]
	public float sizeRecord;
	[HideInInspector]
	public bool know;
	public static int collected = 0;

	public FishValues ()
	{
	}

	public bool isLend ()
	{
		return lend;
	}

	public float getFishingSpeed ()
	{
		// Rarity 30 gives 0.7; rarity above 100 turns negative.
		return (100 - rarity) / 100f;
	}

	public void add (float s)
	{
		// Blocks only once quantity has reached capacity, and returns nothing, so callers cannot
		// tell a rejected catch.
		if (quantity >= Globals.ships.getAttrs ().capacity) {
			MsgManager.show (TextLang.get ("fish_limit"));
				
			return;
		}
		know = true;
		quantity++;
		sizeRecord = Mathf.Max (s, sizeRecord);
	}

	public bool add (int n)
	{
		// All or nothing: quantity 8, n 3, capacity 10 gives 11 > 10, so nothing is added and
		// false returns.
		if (quantity + n > Globals.ships.getAttrs ().capacity) {
			MsgManager.show (TextLang.get ("fish_limit"));
			return false;
		}
		know = true;
		quantity+=n;
		return true;
	}

	public void sub (int n)
	{
		quantity = Math.Max (0, quantity - n);
	}
}
