/*
 * Tracks each NPC's scripted missions, which ones are completed and which one is current. Once all
 * are done, it serves seeded random missions. getMission picks a scripted or generated mission.
 * process pays it out and advances through nextMission. updateMission switches the NPC to random
 * mode with a new seed once every flag is set. All of this state is saved per NPC index.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class NPC{
	public MissionAttrs[] missions;
	public string name;
	public Sprite sprite;

	/// <summary>
	/// Index into missions; a value equal to missions.Length means the NPC is in random mission
	/// mode.
	/// </summary>
	[HideInInspector]
	public int actualMission;
	[HideInInspector]
	public bool accept;
	public int map;

	[HideInInspector]
	public bool hasRngMission;
	[HideInInspector]
	public int rngSeed;
	[HideInInspector]
	public MissionAttrs rngMission;

	public float valueAmmount;

	[HideInInspector]
	public bool[] completed;

	public float valuefactor = 1;

	public void show(){

	}

	public void hide(){

	}
}

public class NPCS : SaveLoad {
	public NPC[] npcs;
	bool loaded;

	public void process(int npc){
		MissionAttrs m = getMission (npc);
		if (m == null) {
			return;
		}
		m.process ();
		// In random mode there is no completed flag to set. nextMission then calls updateMission,
		// which rerolls the seed, so the next call to getMission generates a fresh mission.
		if (npcs [npc].actualMission < npcs [npc].missions.Length) {
			npcs [npc].completed [npcs [npc].actualMission] = true;
			nextMission (npc);
		} else {
			nextMission (npc);
		}
		npcs [npc].accept = false;
	}

	public bool valid(int npc){
		if (Globals.get ().forceMissionPass) {
			return true;
		}
		MissionAttrs m = getMission (npc);
		if (m == null) {
			return false;
		}
		return m.valid ();
	}

	public MissionAttrs getMission(int npc){
		if (allCompleted (npc)) {
			if (!npcs [npc].hasRngMission) {
				// The generated mission is cached until hasRngMission is cleared, so repeated
				// calls return the same object.
				npcs[npc].rngMission = MissionAttrs.generate (npcs [npc].rngSeed, npcs[npc].valueAmmount, npcs[npc].valuefactor);
				npcs [npc].hasRngMission = true;
			}
			return npcs [npc].rngMission;
		} else {
			MissionAttrs m = npcs [npc].missions [npcs [npc].actualMission];
			m.update ();
			return m;
		}
	}

	public bool anyMission(int npc){
		return true;
	}

	bool allCompleted(int npc){
		return npcs [npc].actualMission >= npcs [npc].missions.Length;
	}

	/// <summary>
	/// Does nothing while any scripted mission is unfinished. Otherwise it enters random mode with
	/// a new seed.
	/// </summary>
	void updateMission(int npc){
		for (int i = 0; i < npcs [npc].completed.Length; i++) {
			if (!npcs [npc].completed [i]) {
				return;
			}
		}
		npcs [npc].actualMission = npcs [npc].missions.Length;
		npcs [npc].hasRngMission = false;
		npcs [npc].rngSeed = UnityEngine.Random.Range (0, 9999999);
	}

	/// <summary>
	/// Switches to a random other unfinished mission. If the current one is the only unfinished
	/// mission, it stays current.
	/// </summary>
	public void anotheMission(int npc){
		if (!allCompleted (npc)) {
			bool anyUncompleted = false;
			List<int> idxs = new List<int> ();
			for (int i = 0; i < npcs [npc].completed.Length; i++) {
				if (!npcs [npc].completed [i]) {
					anyUncompleted = true;
				}
				if (!npcs [npc].completed [i] && npcs[npc].actualMission != i) {
					idxs.Add (i);
				}
			}
			if (idxs.Count == 0) {
				if (!anyUncompleted) {
					npcs [npc].actualMission = npcs [npc].missions.Length;
				}
			} else {
				npcs [npc].actualMission = idxs [UnityEngine.Random.Range (0, idxs.Count)];
			}
		}
		updateMission (npc);
		
	}

	public void nextMission(int npc){
		if (!allCompleted (npc)) {
			// Searches forward from the current mission, then wraps around to index 0.
			for (int i = npcs [npc].actualMission + 1; i < npcs [npc].completed.Length; i++) {
				if (!npcs [npc].completed [i]) {
					npcs [npc].actualMission = i;
					return;
				}
			}
			for (int i = 0; i < npcs [npc].completed.Length; i++) {
				if (!npcs [npc].completed [i]) {
					npcs [npc].actualMission = i;
					return;
				}
			}
		}
		updateMission (npc);
	}

	public override void save(){
		if (!loaded) {
			return;
		}

		for (int i = 0; i < npcs.Length; i++) {
			SecurePrefs.instance.set ("actualMission" + i, npcs [i].actualMission);
			SecurePrefs.instance.set ("accept" + i, npcs [i].accept? 1 : 0);
			SecurePrefs.instance.set ("missionSeed" + i, npcs [i].rngSeed);
			for (int j = 0; j < npcs [i].completed.Length; j++) {
				SecurePrefs.instance.set ("mc" + i + "_" + j, npcs [i].completed [j] ? 1 : 0);
			}
		}
	}

	public override void load(){
		for (int i = 0; i < npcs.Length; i++) {
			npcs [i].actualMission = SecurePrefs.instance.getInt ("actualMission" + i, 0);
			npcs [i].accept = SecurePrefs.instance.getInt ("accept" + i, 0) == 1 ? true : false;
			npcs [i].rngSeed = SecurePrefs.instance.getInt ("missionSeed" + i, 0);
			npcs [i].hasRngMission = false;
			npcs [i].completed = new bool[npcs[i].missions.Length];
			for (int j = 0; j < npcs[i].completed.Length; j++) {
				if (SecurePrefs.instance.hasKey ("mc" + i + "_" + j)) {
					npcs [i].completed [j] = SecurePrefs.instance.getInt ("mc" + i + "_" + j, 0) == 0 ? false : true;
				} else {
					// Without a stored flag, every mission before the saved current index counts
					// as completed.
					npcs [i].completed [j] = (j < npcs[i].actualMission);
				}
			}
		}

		loaded = true;
	}
}
