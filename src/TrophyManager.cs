/*
 * Awards trophies when game milestones are met, shows a trophy screen for each newly earned one,
 * and mirrors earned trophies to platform achievements by index. Update samples every tenth frame
 * and skips multiplayer view. It checks conditions only while the trophy screen is closed and the
 * tutorial is finished. trophyActive is allocated in Awake and filled by load.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TrophyAttrs
{
	public Sprite sprite;
	public TextLang text;
}

public class TrophyManager : SaveLoad 
{
	private static int delay = 10;

	public GameObject trophyScreen;
	public Image image;
	public Text text;
	public TrophyAttrs[] trophys;

	private int delayIteration;

	private bool[] trophyActive;
	private static TrophyManager instance;
	private bool loaded;

	private void Awake()
	{
		instance = this;
		trophyActive = new bool[trophys.Length];
	}

	public static bool isActive(int i)
	{
		return instance.trophyActive [i];
	}

	public static Sprite getSprite(int i)
	{
		return instance.trophys [i].sprite;
	}

	public override void Update ()  
	{
		base.Update();

		if (MultiplayerSocial.instance.isView ()) 
		{
			return;
		}

		if (delayIteration++ % delay != 0)
		{
			return;
		}

		// If several conditions pass in one sample, all of them are marked active, but the screen
		// ends up showing the last one checked.
		if (!trophyScreen.activeSelf && TutorialManager.isFinish())
		{
			for (int i = 0; i < 5; i++) 
			{
				// Achievements already unlocked on the platform are adopted without showing the
				// screen.
				if (SocialController.instance != null && SocialController.instance.getAchievement (i)) 
				{
					trophyActive [i] = true;
				}
			}
			if (Money.get () > 1000000.0f) 
			{
				show (0);
			}
			if (FishsAttrs.allKnows ()) 
			{
				show (1);
			}
			if (FishValues.collected > 1000) 
			{
				show (2);
			}
			if (ShipsAttrs.countAvailables () >= 7) 
			{
				show (3);
			}
			if (allTrophys()) 
			{
				show (4);
			}
		}

		// update lazy
		for (int i = 0; i < trophys.Length; i++) 
		{
			// Every sampled pass sends the unlock again for each active trophy, including while
			// the trophy screen is open.
			if (trophyActive [i] && SocialController.instance != null) 
			{
				SocialController.instance.UnlockAchievement (i);
			}
		}
	}

	public override void save ()
	{
		if (!loaded)
			return;
		
		for (int i = 0; i < trophys.Length; i++) 
		{
			SecurePrefs.instance.set ("Trophy" + i, trophyActive[i] ? 1 : 0);
		}
	}

	public override void load ()
	{
		loaded = true;
		for (int i = 0; i < trophys.Length; i++) 
		{
			// Any stored value other than 1 counts as not earned.
			trophyActive [i] = SecurePrefs.instance.getInt ("Trophy" + i) == 1;
		}
	}

	private void show(int i)
	{
		// Only a trophy not yet earned opens the screen, so each one is shown once.
		if (!trophyActive [i]) 
		{
			trophyScreen.SetActive (true);
			image.sprite = trophys [i].sprite;
			text.text = trophys [i].text.get ();
			trophyActive [i] = true;
		}
	}

	private bool allTrophys()
	{
		// Returns true when every trophy except the last is active, so the last trophy is earned
		// by collecting all the others.
		for (int i = 0; i < trophys.Length-1; i++) 
		{
			if (!trophyActive [i])
				return false;
		}
		return true;
	}
}
