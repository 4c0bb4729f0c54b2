/*
 * Shows a floating signed value when Animate gets a source transform, moves it toward endPos while
 * fading, then starts a hit effect; with no transform the hit effect starts at once. The hit
 * effect plays an Animator state chosen by sign and pulses animText to the sign color and
 * animScale and back over animDuration. All timing uses unscaled time, so it runs while the game
 * is paused. OnEnable records animText's resting color and scale once and resets to them.
 */
using UnityEngine;
using UnityEngine.UI;

public class ValueChangeAnim : MonoBehaviour {
    public float startDelay = 1, duration = 2, animDuration = 2;
    public Transform endPos;
    public bool positiveChar = true;
    public Color positiveColor = Color.green, negativeColor = Color.red;
    public Animator anim;
    public float animScale = 2;
    public Text animText;
    public Text text;
    public bool moneyFormat;

    private Color startColor;
    private Vector3 startScale;
    private Vector3 startPos;
    private float t, hit_t, value;
    private bool hit;

    void Start () {
		
	}

    void Update() {
        if (text != null && text.gameObject.activeSelf) {
            t += Time.unscaledDeltaTime;
            // t starts at -startDelay, so the label stays still for that long; cubing p eases it
            // in, giving 0.125 at half duration.
            float p = Mathf.Clamp01(t / duration);
            p *= p * p;

            // When the label ends, the hit effect starts the same way as in Animate without a
            // transform.
            if (t > duration) {
                text.gameObject.SetActive(false);
                if (anim != null) anim.Play(value > 0 ? "Good" : value < 0 ? "Bad" : "Idle");
                hit = true;
                hit_t = 0;
            }

            if (endPos != null) {
                text.transform.position = Vector3.Lerp(startPos, endPos.transform.position, p);
            }
            Color c = text.color;
            c.a = Mathf.Lerp(1, 0, p);
            text.color = c;
        }

        if (animText != null && hit) {
            hit_t += Time.unscaledDeltaTime;
            float p = Mathf.Clamp01(hit_t / animDuration);

            // A zero value uses negativeColor here, while the Animator plays "Idle" for it.
            Color from = value > 0 ? positiveColor : negativeColor;

            // The first half moves toward the sign color and enlarged scale, the second half
            // returns; with animDuration 2 and hit_t 1.5, p is 0.75, halfway back.
            if (p < 0.5f) {
                animText.color = Color.Lerp(startColor, from, p * 2);
                animText.transform.localScale = Vector3.Lerp(startScale, startScale * animScale, p * 2);
            } else if (p < 1) {
                animText.color = Color.Lerp(from, startColor, (p - 0.5f) * 2);
                animText.transform.localScale = Vector3.Lerp(startScale * animScale, startScale, (p - 0.5f) * 2);
            } else hit = false;
        }
    }

    public void Animate(float value, Transform trans) {
        this.value = value;
        if(trans == null) {
            if (anim != null) anim.Play(value > 0 ? "Good" : value < 0 ? "Bad" : "Idle");
            hit = true;
            hit_t = 0;
        } else {
            // Transforms without a RectTransform are converted from world to screen space with the
            // main camera; UI transforms use their position directly.
            startPos = trans.GetComponent<RectTransform>() == null ? Camera.main.WorldToScreenPoint(trans.transform.position) : trans.transform.position;
            text.gameObject.SetActive(true);
            text.color = value > 0 ? positiveColor : negativeColor;
            text.transform.position = startPos;
            // moneyFormat truncates to int; otherwise one decimal is shown, so 3.14 with
            // positiveChar becomes "+3.1".
            text.text = ((value > 0 && positiveChar) ? "+" : string.Empty) + (moneyFormat ? Money.getFormated((int)value) : value.ToString("0.0"));
            t = -startDelay;
            hit = false;
        }
    }

    /// <summary>
    /// True while the floating label is still active.
    /// </summary>
    public bool isEnd() {
        return text != null && text.gameObject.activeSelf;
    }

    private void OnEnable() {
        if(text != null) text.gameObject.SetActive(false);

        if(animText != null) {
            // A zero scale means nothing has been recorded yet, so the resting values are captured
            // only on the first enable.
            if(startScale == Vector3.zero) {
                startScale = animText.transform.localScale;
                startColor = animText.color;
            }
            animText.color = startColor;
            animText.transform.localScale = startScale;
        }

        hit = false;
    }
}
