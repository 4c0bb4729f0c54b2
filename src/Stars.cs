/*
 * Tracks the player's rank and the stars earned within that rank, saved as SecurePrefs keys. Coin
 * values are converted into stars, and stars beyond a rank's maximum carry into the next ranks.
 * Each frame it updates the rank image and progress bar, and shows the view only while shown is
 * set and no multiplayer battle is active.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 0108

public class Stars : SaveLoad
{

	public static Stars instance;

	public Rank[] ranks;
	public int factor = 10;

	public float starCoins;

	public Image rankImage;

	public BarView bar;

	public GameObject earnAnim;

	public GameObject view;
	
	[HideInInspector] public int rank;
	[HideInInspector] public int stars;

	private float lastStars;

	private bool shown;

	private bool loaded;

	void Awake () {

		instance = this;

	}

	public override void Update () {

		base.Update ();

		rankImage.sprite = ranks[rank].sprite;

		bar.Build (getPercent ());


		bool visible = shown && !MultiplayerBattleManager.instance.active;

		if (!view.activeSelf && visible) {
		
			view.SetActive (true);
		
		}

		if (view.activeSelf && !visible) {
		
			view.SetActive (false);
		
		}
	}

	public override void save () {

		if (!loaded) {

			return;
		}

		SecurePrefs.instance.set ("stars-int", stars, false, false);
		SecurePrefs.instance.set ("rank", rank, false, false);
	}

	public override void load () {

		rank = SecurePrefs.instance.getInt ("rank", 0, false, false);

		if (!SecurePrefs.instance.hasKey ("stars-int", false)) {

			// An older float "stars" value is migrated by multiplying by factor and flooring. For
			// example, 2.37 × 10 gives 23.
			stars = Mathf.FloorToInt (SecurePrefs.instance.getFloat ("stars", 0.0f, false, false) * factor);
		}
		else {

			stars = SecurePrefs.instance.getInt ("stars-int", 0, false, false);
		}

		lastStars = stars;

		// A fresh profile with rank 0 and 0 stars is seeded from DataProcess's star count.
		if (rank == 0 && stars == 0) {
			
			addStars (DataProcess.instance.countStars ());
		}

		loaded = true;
	}

	public int getStars (bool special, int value) {

		if (special) {
		
			// Stars are floor(value / starCoins × factor). For example, 250 / 100 × 10 gives 25.
			return Mathf.FloorToInt (((float)value) / starCoins * factor);

		}

		return Mathf.FloorToInt (Money.getCoins (value) / starCoins * factor);
	}

	public Rank getRank ()
	{

		return ranks [rank];
	}

	public float getPercent ()
	{

		return ((float)stars) / ((float)ranks [rank].maxStars);
	}

	public void addStars (int n)
	{

		// Additions are ignored once the top rank is reached.
		if (rank == ranks.Length - 1) {

			return; 
		}

		stars += n;

		bool up = false;

		// The loop carries overflow into later ranks. With maxStars 100, stars 90 plus 130 gives
		// 220, then 120 at rank 1, then 20 at rank 2. lastStars drops by the same amounts so the
		// earned difference stays correct.
		while (stars >= ranks [rank].maxStars && rank < ranks.Length - 1) {
			
			stars -= ranks [rank].maxStars;

			lastStars -= ranks [rank].maxStars;

			rank++;

			Analytics.LogLevel (rank);

			up = true;
		}

		if (rank == ranks.Length - 1) {

			// At the top rank, stars are pinned to its maximum so the bar shows full.
			stars = ranks [rank].maxStars;
		}

		if (up) {
		
			MsgManager.show (TextLang.get ("rank_up"));

			SocialController.instance.sendEvent ("ACHIEVEMENT_ID_RANK_UP", 1u);
		}

		// The animation and event fire only for a gain of at least one star since the last report.
		if (stars - lastStars >= 1) {

			earnAnim.SetActive (true);

			SocialController.instance.sendEvent ("ACHIEVEMENT_ID_EARN_STAR", (uint)(stars - lastStars));

			lastStars = stars;
		}

	}


	public void show () {
	
		shown = true;
	}

	public void hide () {

		shown = false;
	
	}

}
