/*
 * The fish battle. The fish pulls the bar down by itself (BattleValue) while the time runs out
 * (BattleTimeout); each pull of the player rolls the rod's number against the fish's number and
 * moves the bar by the difference. A full bar catches the fish; an empty bar or no time left lets
 * it go. The parts pause themselves while the tutorial step says stopBattle.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishCatchManager : MonoBehaviour {

	public static FishCatchManager instance;

	public GameObject screen;
	public BattleValue value;
	public BattleTimeout timeout;
	public BattleFishSize size;
	public BattleRate rate;
	public Image fishImage;

	string fishName;
	FishValues fish;
	GameObject target;
	bool running;

	void Awake () {
		instance = this;
	}

	public static void startCatch (string fishName, GameObject target) {
		instance.begin (fishName, target);
	}

	void begin (string fishName, GameObject target) {
		this.fishName = fishName;
		this.target = target;
		fish = FishsAttrs.get (fishName);

		screen.SetActive (true);
		fishImage.sprite = fish.sprite;

		// The fish's pull is its pull force at its bar speed.
		value.start (fish.resistance, fish.pullForce * fish.barSpeedFactor);
		value.play ();
		timeout.start (fish.timeout);
		// A boss has no size roll: 0 keeps its record as it is.
		size.size = 0f;
		size.start (fish.boss, fish.minSize, fish.maxSize, fish.sizeRecord);
		rate.start ();
		MenuManager.instance.disableBack ();

		running = true;
	}

	// The rod rolls in its day or night range; multProb[k] is the chance that the roll counts
	// k + 2 times (the highest multiplier is tried first). The fish rolls minNumber..maxNumber.
	public void pull () {
		if (!running)
			return;

		Rod rod = Globals.rods.get ();
		int roll = TimeSystem.isNight () ? Random.Range (rod.nightMin, rod.nightMax + 1) : Random.Range (rod.dayMin, rod.dayMax + 1);
		if (rod.multProb != null) {
			for (int k = rod.multProb.Length - 1; k >= 0; k--) {
				if (Random.value < rod.multProb [k]) {
					roll *= k + 2;
					break;
				}
			}
		}

		int difference = roll - Random.Range (fish.minNumber, fish.maxNumber + 1);
		value.addValue (difference);
		rate.show (Mathf.Clamp (difference / (float)Globals.rods.getMax (), -1f, 1f));
	}

	void Update () {
		if (!running)
			return;

		if (value.win ()) {
			win ();
		} else if (value.lose () || timeout.timeout ()) {
			hide ();
		}
	}

	// The battle ends first; only a fish that went into the hold is counted.
	void win () {
		hide ();
		int held = fish.quantity;
		fish.add (size.size);
		if (fish.quantity > held) {
			FishValues.collected++;
		}

		if (fish.boss) {
			SecurePrefs.instance.set ("SpecialFishColected: " + fishName, 1, false);
		}

		Map map = Globals.maps.getActual ();
		if (map != null && !string.IsNullOrEmpty (map.orb) && Random.value < fish.dropChance) {
			ItemsAttrs.get (map.orb).add (1);
			NoticeList.instance.noticeItem (map.orb);
		}

		if (target != null) {
			target.SendMessage ("Win", SendMessageOptions.DontRequireReceiver);
		}
	}

	void hide () {
		running = false;
		value.stop ();
		timeout.stop ();
		screen.SetActive (false);
		MenuManager.instance.enableBack ();
	}
}
