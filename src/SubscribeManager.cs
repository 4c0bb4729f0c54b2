/*
 * Offers one subscription button at a time for entries not yet subscribed. On confirmation, it
 * opens the linked page, grants the matching item once and remembers that. button, itemName, link,
 * key and subscribed are read by the same index, and actual is the index currently offered. next
 * advances actual after each offer times out or is accepted. hiddenAt and shownAt are shared by
 * all buttons and pace the cycle.
 */
using UnityEngine;
using UnityEngine.Events;

public class SubscribeManager : MonoBehaviour 
{
	public static SubscribeManager instance;

	public GameObject[] button;
	public float interval;
	public float showDuration;
	public string[] itemName;
	public string[] link;
	public string[] key;

	private float hiddenAt;
	private float shownAt;

	private bool[] subscribed;
	private int actual;
	private int asked;

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		subscribed = new bool[link.Length];
		for (int i = 0; i < subscribed.Length; i++) 
		{
			// A stored value of 1 under an entry's key marks that entry as already subscribed.
			subscribed [i] = SecurePrefs.instance.getInt (key[i], 0, true, true) == 1;
		}
		next ();
	}
	
	public void subscribe(int i)
	{
		asked= i;
		UnityEvent onYes = new UnityEvent ();
		onYes.AddListener (Yes);

		// The text key is the entry's key, lowercased, with _text appended. Only Yes is wired, so
		// declining leaves everything unchanged.
		AskManager.show (TextLang.get(key [asked].ToLower() + "_text"), onYes);
	}

	private void next()
	{
		// Searches after actual first, then wraps around from 0. If every other entry is
		// subscribed, actual stays where it is; for example, subscribed {true,false,true} with
		// actual 0 moves actual to 1.
		for (int i = actual + 1; i < subscribed.Length; i++) 
		{
			if (!subscribed [i]) 
			{
				actual = i;
				return;
			}
		}
		for (int i = 0; i < actual; i++) 
		{
			if (!subscribed [i]) 
			{
				actual = i;
				return;
			}
		}
	}

	public int subscribeID(string name)
	{
		for (int i = 0; i < itemName.Length; i++) 
		{
			if (itemName [i].Equals (name)) 
			{
				return i;
			}
		}
		// Returns -1 when no entry has that item name.
		return -1;
	}

	public bool isSubscribe(int i)
	{
		return subscribed [i];
	}

	private void Yes()
	{
		Application.OpenURL (link [asked]);

		MissionRewardAttr r = new MissionRewardAttr ();
		r.itemName = itemName [asked];
		r.itens = 1;
		r.process ();

		RewardScreen.show (TextLang.get ("earned"), r, Color.black, Color.white, null);

		SecurePrefs.instance.set (key [asked], 1, true, true);
		subscribed [asked] = true;
		next ();
	}

	private void No()
	{

	}

	public bool isShow()
	{
		for(int i = 0; i < button.Length;i++)
		if (button [i].activeSelf) 
		{
			return true;
		}
		return false;
	}

	private void Update()
	{
		for(int i = 0; i < button.Length;i++)
		{
			bool active = !isSubscribe(i) && TutorialManager.isFinish () && !MultiplayerSocial.instance.isView () && actual == i;
			// interval is in minutes and showDuration in seconds, both on unscaled time. hiddenAt
			// starts at 0, so the first offer waits until interval minutes have passed.
			if (active && !button [i].activeSelf && Time.unscaledTime - hiddenAt > interval * 60.0f) 
			{
				button [i].SetActive (true);
				shownAt = Time.unscaledTime;
			}
			if (!active && button [i].activeSelf) 
			{
				button [i].SetActive (false);
			}
			// A timed-out offer records hiddenAt and moves on, so the next entry waits a full
			// interval.
			if (button [i].activeSelf && Time.unscaledTime - shownAt > showDuration) 
			{
				hiddenAt = Time.unscaledTime;
				button [i].SetActive (false);
				next ();
			}
		}
	}
}
