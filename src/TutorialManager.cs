/*
 * Walks the player through a list of steps. Each step shows a text panel placed over a chosen
 * rect, locks every other interactable UI control, and waits for the condition chosen by waitMode
 * before moving on. Update runs the cycle: after delay seconds hidden, the panel opens through
 * show, and the step is then checked every frame until nextStep hides it and advances actual.
 * Controls disabled for a step are kept in buttons, and show re-enables them before the next step,
 * as does finishing. isFinish is read by other managers here to hold back features until the
 * tutorial is done.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class Step
{
	public TextLang text;

	[Space]
	public GameObject waitActive;
	public GameObject waitDisable;
	public string waitShip;
	public string waitItem;

	public int waitMode; // 0 = next, 1 = active, 2 = ship, 3 = item, 4 = select

	[Space]
	public bool stopBattle;

	[Space]
	public GameObject arrow;

	[Space]
	public GameObject onlyActive;
	/// <summary>
	/// -1 keeps the whole onlyActive object usable; any other value keeps only that child index
	/// usable.
	/// </summary>
	public int onlyActiveChild = -1;
	[Space]
	public RectTransform rect;
	public RectTransform PCrect;
}

public class TutorialManager : SaveLoad 
{
	public Manager manager;
	public Step[] steps;
	public GameObject screen;
	public Text text;
	public GameObject nextButton;
	public GameObject background;
	public float delay;
	public float arrowDelay;
	
	private static TutorialManager instance;
	private bool finished;

	private int actual;
	private Vector3 startPos;
	private Vector2 startSize;
	private List<Selectable> buttons = new List<Selectable>();
	private float time;
	private float arrowTime;
	private bool loaded;

	private void Awake()
	{
		instance = this;

		// With the tutorial switched off, the finished flag is stored before the check below runs,
		// so saved data is kept.
		if (Globals.get().tutorialOff) 
		{
			SecurePrefs.instance.set ("Tutorial", 1);
		}

		//comum entre devs testando na build
		if (SecurePrefs.instance.getInt ("Tutorial") != 1) 
		{
			// A start where the tutorial is not marked finished begins from empty saved data,
			// before any load runs.
			SecurePrefs.instance.deleteAll ();
		}
	}

	public override void Start()
	{
		base.Start ();

		startPos = screen.transform.position;
		RectTransform rect = screen.GetComponent<RectTransform> ();
		startSize = rect.sizeDelta;
	}

	public override void Update()
	{
		base.Update ();

		if (MultiplayerSocial.instance.isView ()) 
		{
			// cuidado se criar algum mecanica nova
			return;
		}

		if (finished) 
		{
			// Restores the controls locked by the last step. Once the list is cleared, later
			// frames do nothing here.
			foreach (Selectable b in buttons) 
			{
				if (b != null)
					b.interactable = true;
			}
			buttons.Clear ();
			return;
		}

		// Reached after the last nextStep. Completion is logged only once because finished
		// short-circuits the later frames.
		if (actual >= steps.Length) 
		{
			Analytics.LogTutorialComplete ();
			finished = true;
			hide ();
			return;
		}

		if (!screen.activeSelf) 
		{
			if (!finished) 
			{
				// Uses unscaled time, so the delay also passes while the time scale is zero.
				time += Time.unscaledDeltaTime;
				if (time > delay && actual < steps.Length) 
				{
					show();
				}
			}
			return;
		}

		Step s = steps [actual];

		text.text = s.text.get ();

		arrowTime += Time.unscaledDeltaTime;
		if (arrowTime > arrowDelay && s.arrow != null && !s.arrow.activeSelf) 
		{
			s.arrow.SetActive (true);
		}

		// Locking happens once per step: show clears the list, so the first visible frame of a
		// step rebuilds it.
		if (buttons.Count == 0) 
		{
			Selectable[] list = FindObjectsOfType <Selectable> ();
			GameObject go = s.onlyActive;
			if (s.onlyActiveChild != -1) 
			{
				go = s.onlyActive.transform.GetChild (s.onlyActiveChild).gameObject;
			}
			foreach (Selectable b in list) 
			{		
				// Skips controls under the allowed object, the tutorial's own controls, and
				// controls already disabled, so restoring never enables something that was already
				// off.
				if ((go != null && b.gameObject.transform.IsChildOf(go.transform))
					|| b.GetComponentInParent<TutorialManager> () != null
					|| !b.interactable ) 
				{
					// active não bloqueia
					continue;
				}
				
				b.interactable = false;
				buttons.Add (b);
			}
		}

		// Mode 0 waits for the player to press the next button. Every other mode advances as soon
		// as valid passes.
		if (s.waitMode == 0) 
		{
			nextButton.SetActive (true);
			background.SetActive (true);
		}
		else if(valid(s)) 
		{
			nextStep ();
		}
	}

	private bool valid(Step s)
	{
		// Mode 1 passes when waitActive is shown or waitDisable is hidden. Modes outside 1 to 4
		// never pass.
		if (s.waitMode == 1) 
		{
			if (s.waitActive != null && s.waitActive.activeInHierarchy) 
			{
				return true;
			}
			if (s.waitDisable != null && !s.waitDisable.activeInHierarchy) 
			{
				return true;
			}
		} 
		else if (s.waitMode == 2) 
		{
			if (ShipsAttrs.get (s.waitShip).avalible) 
			{
				return true;
			}

		}
		else if (s.waitMode == 3) 
		{
			if (ItemsAttrs.get (s.waitItem).count > 0) 
			{
				return true;
			}

		}
		else if (s.waitMode == 4) 
		{
			if (manager.getSelect() != null) 
			{
				return true;
			}
		}
		return false;
	}

	public void nextStep()
	{
		Step s = steps [actual];
		// Controls stay locked while the panel is hidden between steps; show releases them.
		hide ();
		actual++;
		time = 0.0f;
	}

	private void hide()
	{
		screen.SetActive(false);
		nextButton.SetActive(false);
		background.SetActive(false);
		foreach (Step s in steps) 
		{
			if (s.arrow != null) 
			{
				if (s.arrow.activeSelf) 
				{
					s.arrow.SetActive (false);
				}
			}
		}
	}

	private void show()
	{
		Step s = steps [actual];
		screen.SetActive(true);
		// Restarting arrowTime makes each step's arrow wait arrowDelay again.
		arrowTime = 0.0f;

		foreach (Selectable b in buttons) 
		{
			if (b != null)
				b.interactable = true;
		}
		buttons.Clear ();

		RectTransform screenRect = screen.GetComponent<RectTransform> ();
		RectTransform rect = s.rect;
		if (rect == null) 
		{
			// Without a rect, the panel is moved far off-screen at zero size, while the input lock
			// and the step's arrow still apply.
			screenRect.anchoredPosition = Vector2.one * 9999.0f;	
			screenRect.sizeDelta = Vector2.zero;
		} 
		else 
		{
			screenRect.anchoredPosition = rect.anchoredPosition;
			screenRect.anchorMin = rect.anchorMin;
			screenRect.anchorMax = rect.anchorMax;
			screenRect.sizeDelta = rect.sizeDelta;
		}
	}

	public override void save()
	{
		if (!loaded)
			return;

		SecurePrefs.instance.set ("Tutorial", finished ? 1 : 0);
	}

	public override void load()
	{
		// The begin event is logged on every load while the tutorial is unfinished.
		finished = SecurePrefs.instance.getInt ("Tutorial") == 1;

		if (!finished) 
		{
			Analytics.LogTutorialBegin ();
		}
		loaded = true;
	}

	public static bool isFinish()
	{
		return instance.finished;
	}

	public static Step getStep()
	{
		// Returns null once the tutorial is finished or past the last step.
		if (instance.finished || instance.actual >= instance.steps.Length) 
		{
			return null;
		}

		return instance.steps [instance.actual];
	}

	private void Yes()
	{
		finished = true;
		hide ();
	}

	private void No()
	{
	}
}
