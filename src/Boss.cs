/*
 * Drives the boss encounter of the current map. A click opens a mission that asks for the map's
 * orbs, a win marks the boss defeated, and the object hides itself once that boss is beaten. Each
 * method reads the boss name from the current map's MapValues at call time and does not cache it.
 */
using UnityEngine;

public class Boss : SaveLoad
{
	private bool loaded;

	public void OnClick()
	{
		Map map = Globals.maps.getActual ();
		MapValues mp = map.GetComponent<MapValues> ();
		FishValues f = FishsAttrs.get (mp.boss);

		MissionGenericAttrs m = new MissionGenericAttrs ();
		m.requires = new MissionRequireAttr[1];
		m.requires [0] = new MissionRequireAttr ();
		m.requires[0].type = RequireType.Item;
		m.requires[0].name = map.orb;
		// With bossBattle set, no orbs are required; otherwise the requirement is the map's orb
		// count.
		m.requires[0].quantity = Globals.get().bossBattle? 0 : map.orbs;

		GenericMissionScreen.show (m, Globals.npcs.npcs [map.NPC].sprite, string.Format (TextLang.get ("boss_desc"), f.showName), gameObject);
	}

	public void battle()
	{
		Map map = Globals.maps.getActual ();
	
		MapValues mp = map.GetComponent<MapValues> ();

		// This object is passed as the catch origin, unlike FishJump, which passes null.
		FishCatchManager.startCatch (mp.boss, gameObject);
	}

	public void Reward()
	{
		Map map = Globals.maps.getActual ();
		MapValues mp = map.GetComponent<MapValues> ();
		// The boss part, if one exists, is made available before the battle starts.
		FishPart fi = FishParts.instance.getBossPart (mp.boss);
		if (fi != null) 
		{
			fi.available = true;
		}
		battle ();
	}

	public void Win()
	{
		Map map = Globals.maps.getActual ();
		MapValues mp = map.GetComponent<MapValues> ();
		FishValues f = FishsAttrs.get (mp.boss);

		Bosses.instance.defeat (mp.boss);
		// The message names the defeated boss and the map that the current map's next value points
		// to.
		MsgManager.show (string.Format(TextLang.get ("boss_defeated"), f.showName, Globals.maps.get (mp.next).showName));
	}

	private void OnEnable()
	{
		// Running the check on enable hides a boss that is already beaten before it is drawn.
		Update ();
	}

	public override void Update()
	{
		base.Update ();

		Map map = Globals.maps.getActual ();
		MapValues mp = map.GetComponent<MapValues> ();
		// Maps with no boss name keep the object active.
		if (!string.IsNullOrEmpty (mp.boss) && Bosses.instance.isDefeated (mp.boss)) 
		{
			gameObject.SetActive (false);
		}
	}

	public override void save()
	{
		if (!loaded)
			return;
	}

	public override void load()
	{
		loaded = true;
	}
}
