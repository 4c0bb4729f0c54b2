/*
 * Runs a tug bar: value drifts by -pullForce per unscaled second, bounded by plus or minus
 * floor(resistance / subResistance), with win and lose at those bounds. start resets everything
 * but leaves the bar stopped until play; stop, freeze or a tutorial step with stopBattle halts the
 * drift. Visuals ease at a fixed-step rate: the bar narrows as subResistance grows, and a marker
 * slides to value's share of the limit.
 */
using UnityEngine;

public class BattleValue : MonoBehaviour
{
    public UnityEngine.UI.Text valueText;
    public UnityEngine.UI.Text minText;
    public UnityEngine.UI.Text maxText;
    public GameObject valueView;
    public float resizeSmooth;
    public float valueMoveSmooth;
    public float maxSize;
    [HideInInspector]
    public float value;
    [HideInInspector]
    public float pullForce;
    [HideInInspector]
    public float subResistance;
    private float lastValue;
    private float resistance;
    private bool stoped;
    private float fixedTime;
    private bool end;
    private Vector2 startBarSize;
    private bool freezed;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Step step = TutorialManager.getStep();
        if (!stoped && !freezed)
        {
            if (step == null || !step.stopBattle)
            {
                if (!end)
                {
                    // Drift first, then updateValue clamps it and records whether a bound was
                    // reached, after which drifting stops.
                    value += -pullForce * Time.unscaledDeltaTime;

                    updateValue(-pullForce * Time.unscaledDeltaTime);
                    // The text refreshes only once value has moved 0.1 since the last refresh.
                    if (Mathf.Abs(lastValue - value) >= 0.1f)
                    {
                        updateValueText();
                        lastValue = value;
                    }
                }
            }
        }

        // Accumulates unscaled time and runs fixedUpdate once per whole Time.fixedDeltaTime, so
        // easing speed is independent of frame rate and timeScale; leftover time carries to the
        // next frame.
        fixedTime += Time.unscaledDeltaTime;
        while (fixedTime > Time.fixedDeltaTime)
        {
            fixedUpdate();
            fixedTime -= Time.fixedDeltaTime;
        }
    }

    private void fixedUpdate()
    {
        RectTransform barRect = GetComponent<RectTransform>();
        // Closes 1/resizeSmooth of the gap to startBarSize.x / subResistance per step, so
        // subResistance 2 targets half the starting width.
        barRect.sizeDelta += (new Vector2(startBarSize.x / subResistance - barRect.sizeDelta.x, 0f)) / resizeSmooth;

        // Marker x is half the bar width times value over the limit: width 200, limit 5 and value
        // 2.5 give 50; a value at the limit gives the bar's half-width.
        Vector3 targetPos = new Vector3((barRect.sizeDelta.x) * ((value) / (resistance / subResistance)) * 0.5f, valueView.transform.localPosition.y, valueView.transform.localPosition.z);
        valueView.transform.localPosition += (targetPos - valueView.transform.localPosition) / valueMoveSmooth;
    }

    public void stop()
    {
        stoped = true;
    }

    public void play()
    {
        stoped = false;
    }

    public void freeze()
    {
        freezed = true;
    }

    public void unfreeze()
    {
        freezed = false;
    }

    private void updateValue (float d)
    {
        // end becomes true once value touches either bound, stopping the drift in Update; addValue
        // recomputes it, so a move back inside resumes drifting.
        end = value >= resistance / subResistance || value <= -(resistance / subResistance);
        value = Mathf.Clamp(value, -getResistance(), getResistance());
    }

    private int getResistance()
    {
        // Floors the limit: resistance 10 with subResistance 3 gives 3.
        return Mathf.FloorToInt (resistance / subResistance);
    }

    public void addValue(float d)
    {
        value += d;
        updateValue(d);
        // The animation follows the sign of d: positive plays Good, negative Bad, zero Idle.
        valueText.GetComponent<Animator>().Play (d > 0f ? "Good" : d < 0f ? "Bad" : "Idle");
        updateValueText();
    }

    public void updateSubResistance()
    {
        minText.text = "-" + getResistance().ToString();
        maxText.text = "+" + getResistance().ToString();

        // Pushes a value at or past the new limit one unit inside it, so shrinking the limit
        // doesn't end the battle at once: value -5 with a new limit of 4 becomes -3.
        if (value <= -getResistance()) {
            value = -getResistance() + 1;
        }
        if (value >= getResistance()) {
            value = getResistance() - 1;
        }

        updateValueText();
    }

    private void updateValueText()
    {
        valueText.text = (value > 0f ? "+" : string.Empty) + value.ToString("0.0");
    }

    public void start(float resistance, float pullForce)
    {
        this.pullForce = pullForce;
        this.resistance = resistance;
        lastValue = 0f;
        value = 0f;
        subResistance = 1f;
        end = false;
        freezed = false;
        RectTransform barRect = GetComponent<RectTransform>();
        // Captures the bar's authored size on the first start only, so later starts restore it
        // rather than a shrunk width.
        if (startBarSize == Vector2.zero)
        {
            startBarSize = barRect.sizeDelta;
        }
        barRect.sizeDelta = startBarSize;
        valueView.transform.localPosition = new Vector3(0f, valueView.transform.localPosition.y, valueView.transform.localPosition.z);
        valueText.text = value.ToString("0.0");
        valueText.GetComponent<Animator>().SetFloat("Speed", 0f);
        updateSubResistance();
        // Starts stopped: play must be called before value begins drifting.
        stoped = true;
    }

    public bool lose()
    {
        // The 0.01 tolerance lets a value clamped onto the bound count as reached.
        return value <= -getResistance() + 0.01f;
    }

    public bool win()
    {
        return value >= getResistance() - 0.01f;
    }
}
