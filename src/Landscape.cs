/*
 * When the star rank changes, activates only the pier matching it and fits the camera to that
 * pier's limits.
 */
using UnityEngine;

public class Landscape : MonoBehaviour {
	public Pier[] piers;
	public Renderer normalLimits;
	public Renderer luxuryLimits;
	public GameObject normalPier;
	public GameObject luxuryPier;

	private int lastRank;

	void OnEnable () {
		// -1 forces the next Update to pick a pier.
		lastRank = -1;
	}

	public void Update () {
		if (lastRank != Stars.instance.rank) {
			int actual = piers.Length - 1;

			for (int i=0; i<piers.Length; i++) {
				// With pier ranks 0, 5, 10, rank 7 selects index 1 and rank 12 falls back to the
				// last pier.
				if(i<piers.Length-1&&Stars.instance.rank >= piers [i].rank&&Stars.instance.rank< piers [i + 1].rank){
					actual=i;
				}
				piers [i].o.SetActive (false);
			}

			piers [actual].o.SetActive (true);

			MainCamera.set (piers [actual].limits.bounds, false);

			lastRank=Stars.instance.rank;
		}
	}
}
