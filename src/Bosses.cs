/*
 * Keeps the set of defeated boss names and persists it as one key per name listed in bosses.
 */
using UnityEngine;
using System.Collections.Generic;

public class Bosses : SaveLoad 
{
	public static Bosses instance;

	public string[] bosses;

	private bool loaded;
	private HashSet<string> defeated = new HashSet<string>();

	private void Awake()
	{
		instance = this;
	}

	public void defeat(string name)
	{
		if (!string.IsNullOrEmpty (name)) 
		{
			defeated.Add (name);
			// Points are added on every call with a non-empty name, even when that name is already
			// in the set.
			FishParts.instance.points += 4;
		}
	}

	public bool isDefeated(string name)
	{
		return defeated.Contains (name);
	}

	public override void save()
	{
		if (!loaded)
			return;

		foreach (string s in bosses) 
		{
			if (isDefeated (s)) 
			{
				// Only names listed in bosses are written, and no key is ever removed here, so a
				// saved defeat stays recorded.
				SecurePrefs.instance.set ("Boss_" + s, 1);
			}
		}
	}

	public override void load()
	{
		defeated = new HashSet<string> ();
		for (int i = 0; i < bosses.Length; i++) 
		{
			// Only the presence of the key is checked, not its value.
			if (SecurePrefs.instance.hasKey ("Boss_" + bosses [i])) 
			{
				defeated.Add (bosses [i]);
			}
		}

		loaded = true;
	}
}
