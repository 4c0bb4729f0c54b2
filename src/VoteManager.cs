/*
 * Remembers which ids the player has voted for and persists them as a count plus one numbered
 * entry per id.
 */
using UnityEngine;
using System.Collections.Generic;

public class VoteManager : SaveLoad
{
	public static VoteManager instance;

	private HashSet<string> voted;
	private bool loaded;

	private void Awake()
	{
		instance = this;
	}

	public bool isVoted(string uid)
	{
		// voted is created in load, so lookups and votes need load to have run first.
		return voted.Contains (uid);
	}

	public void vote(string uid)
	{
		voted.Add (uid);
	}

	public override void save ()
	{
		if (!loaded)
			return;
		
		SecurePrefs.instance.set ("voted_count", voted.Count, true, false);
		int i = 0;
		foreach (string uid in voted) 
		{
			// Set iteration order is arbitrary, which has no effect because load rebuilds an
			// unordered set.
			SecurePrefs.instance.set ("voted"+i, uid, true, false);
			i++;
		}
	}

	public override void load ()
	{
		voted = new HashSet<string> ();

		int count = SecurePrefs.instance.getInt ("voted_count", true, false);
		// Entries are read back by the same numbered keys, from 0 to count-1.
		for (int i = 0; i < count; i++) 
		{
			voted.Add (SecurePrefs.instance.getString ("voted" + i, true, false));
		}
		loaded = true;
	}
}
