/*
 * Shows one button for each named item with a positive count, carrying its sprite and count; a
 * click asks manager to start placing that item. Update compares the live counts with a snapshot
 * every fifth frame and rebuilds the whole list on any difference.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DynamicList : MonoBehaviour {

	public string[] names;
	public Manager manager;

	// The entry template: a Button with the item's Image on it and a Text (the count) below it.
	public GameObject entry;
	public Transform group;

	List<GameObject> entries = new List<GameObject> ();
	int[] counts;

	static int delay = 5;
	int delayIteration;

	void OnEnable () {
		build ();
	}

	void Update () {
		// With delay 5 only frames 0, 5, 10 and so on get past this check.
		if (delayIteration++ % delay != 0)
			return;

		for (int i = 0; i < names.Length; i++) {
			if (ItemsAttrs.get (names [i]).count != counts [i]) {
				build ();
				return;
			}
		}
	}

	void build () {
		foreach (GameObject e in entries) {
			Destroy (e);
		}
		entries.Clear ();

		counts = new int[names.Length];
		for (int i = 0; i < names.Length; i++) {
			ItemAttrs attrs = ItemsAttrs.get (names [i]);
			counts [i] = attrs.count;
			// Zero counts are still stored in counts, so a later gain differs from the snapshot
			// and brings the item back.
			if (attrs.count <= 0)
				continue;

			GameObject e = Instantiate (entry);
			e.name = names [i];
			e.transform.SetParent (group, false);
			e.GetComponent<Image> ().sprite = attrs.spriteUI;
			e.GetComponentInChildren<Text> (true).text = attrs.count.ToString ();
			// A per-iteration copy: a lambda capturing i would see names.Length by click time.
			string itemName = names [i];
			e.GetComponent<Button> ().onClick.AddListener (() => manager.startPlace (itemName));
			e.SetActive (true);
			entries.Add (e);
		}
	}
}
