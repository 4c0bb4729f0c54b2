/*
 * Counts a battle timer down in unscaled time, so timeScale doesn't slow it, while not stopped and
 * the current tutorial step doesn't halt the battle. start sets the duration and resumes, stop and
 * play pause and resume, and timeout reports reaching zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleTimeout : MonoBehaviour
{
    public Text timeText;
    private float t;
    private float lastT;
    private bool stoped;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Step step = TutorialManager.getStep ();
        if (!stoped)
        {
            if (step == null || !step.stopBattle)
            {
                t -= Time.unscaledDeltaTime;

                // The label refreshes only after t moves more than a second from the last shown
                // value; lastT starts at 0, so a long timeout refreshes on the first frame.
                if (Mathf.Abs(t - lastT) > 1f)
                {
                    // Adding 1 before flooring shows the remaining seconds rounded up: 4.3 shows
                    // 5.
                    timeText.text = Mathf.FloorToInt (t + 1f).ToString();
                    lastT = t;
                }

                // Animator speed stays 0 from start, becomes 0.5 under ten seconds and 1 under
                // five.
                if (t < 10f)
                {
                    timeText.GetComponent<Animator>().speed = 0.5f;
                }
                if (t < 5f)
                {
                    timeText.GetComponent<Animator>().speed = 1f;
                }
            }
        }
    }

    public bool timeout()
    {
        // t is not clamped and keeps falling below zero, so this stays true.
        return t <= 0f;
    }

    public void start(float timeout)
    {
        t = timeout;
        lastT = 0f;
        timeText.text = Mathf.FloorToInt(t + 1f).ToString();
        timeText.GetComponent<Animator>().speed = 0f;
        play();
    }

    public void play()
    {
        stoped = false;
    }

    public void stop()
    {
        stoped = true;
    }
}
