/*
 * Shows a rating label for a score p, colours it, restarts the object and plays a good or bad
 * sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleRate : MonoBehaviour
{
    public Rate[] rates;
    public AudioSource goodSound;
    public AudioSource badSound;
    public void show(float p)
    {
        // The score is shifted by 1 before it is compared with the thresholds in rates.
        p += 1f;
        for(int i = 0; i < rates.Length; i++)
        {
            // Takes the first entry whose threshold is at or above the shifted score, so with
            // ascending thresholds this is the tightest one; the last entry catches anything above
            // every threshold.
            if (p <= rates[i].p || i == rates.Length - 1)
            {
                GetComponent<Text>().text = rates[i].text;
                break;
            }
        }

        if (p < 1f)
        {
            GetComponent<Text>().color = Color.red;
        }
        else
        {
            GetComponent<Text>().color = Color.green;
        }

        // Turning the object off and on re-runs its enable callbacks on each call.
        gameObject.SetActive(false);
        gameObject.SetActive(true);

        // A shifted score of exactly 1 (input 0) is coloured green but plays badSound.
        if (p > 1f)
        {
            goodSound.Play();
        }
        else
        {
            badSound.Play();
        }
    }
    public void start()
    {
        gameObject.SetActive(false);
    }
}
