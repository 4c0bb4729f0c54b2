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

	private float t;
	private float t2;

	private bool[] s;
	private int actual;
	private int k;

	private void Awake()
	{
		instance = this;
	}

	private void Start()
	{
		s = new bool[link.Length];
		for (int i = 0; i < s.Length; i++) 
		{
			s [i] = SecurePrefs.instance.getInt (key[i], 0, true, true) == 1;
		}
		next ();
	}
	
	public void subscribe(int i)
	{
		k= i;
		UnityEvent y = new UnityEvent ();
		y.AddListener (Yes);

		AskManager.show (TextLang.get(key [k].ToLower() + "_text"), y);
	}

	private void next()
	{
		for (int i = actual + 1; i < s.Length; i++) 
		{
			if (!s [i]) 
			{
				actual = i;
				return;
			}
		}
		for (int i = 0; i < actual; i++) 
		{
			if (!s [i]) 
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
		return -1;
	}

	public bool isSubscribe(int i)
	{
		return s [i];
	}

	private void Yes()
	{
		Application.OpenURL (link [k]);

		MissionRewardAttr r = new MissionRewardAttr ();
		r.itemName = itemName [k];
		r.itens = 1;
		r.process ();

		RewardScreen.show (TextLang.get ("earned"), r, Color.black, Color.white, null);

		SecurePrefs.instance.set (key [k], 1, true, true);
		s [k] = true;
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
			if (active && !button [i].activeSelf && Time.unscaledTime - t > interval * 60.0f) 
			{
				button [i].SetActive (true);
				t2 = Time.unscaledTime;
			}
			if (!active && button [i].activeSelf) 
			{
				button [i].SetActive (false);
			}
			if (button [i].activeSelf && Time.unscaledTime - t2 > showDuration) 
			{
				t = Time.unscaledTime;
				button [i].SetActive (false);
				next ();
			}
		}
	}
}
