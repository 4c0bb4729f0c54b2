using UnityEngine;

public class AnalyticsSection : MonoBehaviour
{
    public string analyticsName;
    void OnEnable()
    {
        Analytics.LogViewItemList(analyticsName);
    }
    // Update is called once per frame
    void Update()
    {
    }
}
