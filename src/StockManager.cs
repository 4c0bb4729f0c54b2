/*
 * Runs a fish market in which each fish's price multiplier drifts over time and reacts to sales.
 * Every change is moved from one fish to another of the same rarity, so the sum of the multipliers
 * is kept. Update detects sales by comparing quantities against the previous sample, updateValues
 * adds random drift on a timer, and getVar caps each transfer. Multipliers are clamped to between
 * 0.5 and 2 and written back as integer prices. save and load persist them per array index.
 */
using UnityEngine;

public class StockManager : SaveLoad 
{
	private static int delay = 10;

	/// <summary>
	/// These arrays are indexed in step with FishsAttrs.attrs.fishsAttrs and are allocated only in
	/// load, so Update needs load to have run first.
	/// </summary>
	private float[] startValue;
	private float[] multValue;
	private int[] lastQuantity;

	private int delayIteration;
	private bool change;

	public float sellVarFactor = 0.01f;

	public float autoVarInterval = 1.0f;
	public int autoVarSwaps = 10;
	public float autoVarFactor = 0.01f;

	private float t;
	private bool loaded;

	public override void Update()
	{
		base.Update ();

		if (MultiplayerSocial.instance.isView ()) 
		{
			// vendas freezam
			return;
		}

		// Drift runs on unscaled time, so it continues while the time scale is zero.
		t += Time.unscaledDeltaTime;
		if (t > autoVarInterval)
		{
			updateValues ();
			t = 0.0f;
		}

		if (delayIteration++ % delay != 0)
		{
			return;
		}

		for (int i = 0; i < FishsAttrs.attrs.fishsAttrs.Length; i++) 
		{
			// A drop in quantity since the last sample counts as a sale. lastQuantity starts at -1
			// after load, so the first pass only records quantities.
			if (!FishsAttrs.attrs.fishsAttrs[i].fixedPrice && FishsAttrs.attrs.fishsAttrs [i].quantity < lastQuantity [i]) 
			{
				for (int k = 0; k < 3; k++) 
				{
					// For example, 3 fish sold with a start value of 50 gives 3*50*0.33 = 49.5,
					// which a sellVarFactor of 0.01 turns into a shift of 0.495. The shift is
					// repeated for up to three partner fish.
					float var = (lastQuantity [i] - FishsAttrs.attrs.fishsAttrs[i].quantity) * startValue [i] * 0.33f;
					int j = UnityEngine.Random.Range (0, FishsAttrs.attrs.fishsAttrs.Length);
					int tries = 0;
					// The partner must be a different fish that is known, has no fixed price and
					// shares the seller's rarity. The search stops after a bounded number of
					// redraws, and the transfer is then skipped.
					while ((j == i || !FishsAttrs.attrs.fishsAttrs [j].know  || FishsAttrs.attrs.fishsAttrs[j].fixedPrice || FishsAttrs.attrs.fishsAttrs [j].rarity != FishsAttrs.attrs.fishsAttrs [i].rarity) 
						&& tries++ < 25) 
					{
						j = UnityEngine.Random.Range (0, FishsAttrs.attrs.fishsAttrs.Length);
					}

					if (tries < 25) 
					{
						var = getVar (j, i, var * sellVarFactor);

						// factor grande = muita venda -> preco cai
						multValue [i] -= var;

						// compensar valores
						multValue [j] += var;
						change = true;
					}
				}
			}
			lastQuantity [i] = FishsAttrs.attrs.fishsAttrs[i].quantity;
		}

		if (change) 
		{
			float factors = 0;

			for (int i = 0; i < FishsAttrs.attrs.fishsAttrs.Length; i++) 
			{
				// Clamping happens only here, after the transfers. The printed weight is the
				// average multiplier, which transfers alone leave unchanged because each one moves
				// the same amount between two fish.
				multValue [i] = Mathf.Clamp (multValue [i], 0.5f, 2.0f);
				factors += multValue [i];
				// For example, a start value of 100 with a multiplier of 1.234 gives a price of
				// 123.
				FishsAttrs.attrs.fishsAttrs [i].value = Mathf.FloorToInt (startValue [i] * multValue [i]);
			}

			print ("Fish value weight: " + (factors / FishsAttrs.attrs.fishsAttrs.Length));
		}
		// Clearing change after each sampled pass means prices are rewritten only after a transfer
		// or a load.
		change = false;
	}

	private void updateValues()
	{
		// Each swap moves autoVarFactor from a random fish i with no fixed price to a partner j of
		// the same rarity. Unlike the sale path, the partner need not be known.
		for (int k = 0; k < autoVarSwaps; k++) 
		{
			float var = autoVarFactor;

			int i = UnityEngine.Random.Range (0, FishsAttrs.attrs.fishsAttrs.Length);

			int tries = 0;
			while (FishsAttrs.attrs.fishsAttrs[i].fixedPrice
				&& tries++ < 25) 
			{
				i = UnityEngine.Random.Range (0, FishsAttrs.attrs.fishsAttrs.Length);
			}

			if (tries < 25) 
			{
				int j = UnityEngine.Random.Range (0, FishsAttrs.attrs.fishsAttrs.Length);

				tries = 0;
				while ((j == i || FishsAttrs.attrs.fishsAttrs[j].fixedPrice || FishsAttrs.attrs.fishsAttrs [j].rarity != FishsAttrs.attrs.fishsAttrs [i].rarity) 
					&& tries++ < 25) 
				{
					j = UnityEngine.Random.Range (0, FishsAttrs.attrs.fishsAttrs.Length);
				}

				if (tries < 25) 
				{
					var = getVar (j, i, var);
					multValue [i] -= var;
					multValue [j] += var;
					change = true;
				}
			}
		}
	}

	/// <summary>
	/// Shrinks var so the receiver (the first index) stays at or below 2 and the giver (the second
	/// index) stays at or above 0.5. For example, a receiver at 1.9 and a var of 0.3 gives 0.1, and
	/// a giver at 0.55 then cuts it to 0.05.
	/// </summary>
	private float getVar(int i, int j, float var)
	{
		if (multValue [i] + var > 2.0f) 
		{
			var = 2.0f - multValue [i];
		}
		if (multValue [j] - var < 0.5f) 
		{
			var = multValue [j] - 0.5f;
		}
		return var;
	}

	public override void save ()
	{
		if (!loaded)
			return;
		
		for (int i = 0; i < FishsAttrs.attrs.fishsAttrs.Length; i++) 
		{
			// Keys are tied to array position, so reordering the fish array moves the saved
			// multipliers onto other fish.
			SecurePrefs.instance.set ("FishFactorValue" + i, multValue [i]);
		}
	}

	public override void load ()
	{
		multValue = new float[FishsAttrs.attrs.fishsAttrs.Length];
		startValue = new float[FishsAttrs.attrs.fishsAttrs.Length];
		lastQuantity = new int[FishsAttrs.attrs.fishsAttrs.Length];

		// os valores carregados nao serao de todo condizentes com as transacoes
		// porem todos os dados serao converidos simultaneamente
		// assim o mundo estara simetrico com a insercao desses valores
		if (SecurePrefs.instance.hasKey ("ResetedFishFactors")) 
		{
			for (int i = 0; i < FishsAttrs.attrs.fishsAttrs.Length; i++) 
			{
				multValue [i] = SecurePrefs.instance.getFloat ("FishFactorValue" + i, 1.0f);
			}
		} 
		else 
		{
			// reset para sincronia e fim do faucet para dinheiro gratis
			for (int i = 0; i < FishsAttrs.attrs.fishsAttrs.Length; i++) 
			{
				multValue [i] = 1.0f;
			}
		}
		// Without this marker, every multiplier starts at 1. Setting it here makes every later
		// load read the stored multipliers instead.
		SecurePrefs.instance.set ("ResetedFishFactors", 1);

		for (int i = 0; i < FishsAttrs.attrs.fishsAttrs.Length; i++) 
		{
			startValue [i] = FishsAttrs.attrs.fishsAttrs [i].startValue;
			// A value of -1 makes the first sampled pass record quantities without treating
			// anything as a sale.
			lastQuantity [i] = -1;
			FishsAttrs.attrs.fishsAttrs [i].value = Mathf.FloorToInt (startValue [i] * multValue [i]);
		}
		// Forces the next sampled Update to clamp and reprice every fish.
		change = true;

		loaded = true;
	}
}
