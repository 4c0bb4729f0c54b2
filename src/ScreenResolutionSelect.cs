/*
 * Fills a Dropdown with the screen's 60 Hz resolutions and preselects the one matching the current
 * window size. setRes passes the chosen resolution to Options.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ScreenResolutionSelect : MonoBehaviour {
    public ResolutionItem itemBase;
    public Transform group;

    /// <summary>
    /// Entries are added in the same order as the dropdown options, and setRes reads this list with
    /// the dropdown index.
    /// </summary>
    List<Resolution> resolutions;
	void Start () {
        resolutions = new List<Resolution>();
        foreach (Resolution r in Screen.resolutions)
        {
            if(r.refreshRate == 60)
            {
                resolutions.Add(r);
                GetComponent<Dropdown>().options.Add(new Dropdown.OptionData(r.width + "x" + r.height));
            }
        }

        print(Screen.width + "/" + Screen.height);
        // If more than one entry matches the current size, the last one found stays selected.
        for (int i = 0; i < resolutions.Count; i++)
        {
            if (resolutions[i].width == Screen.width)
            {
                if (resolutions[i].height == Screen.height)
                {
                    GetComponent<Dropdown>().value = i;
                }
            }
        }
    }

    public void setRes()
    {
        Resolution r = resolutions[GetComponent<Dropdown>().value];
        Options.instance.setRes(r);
    }
}
