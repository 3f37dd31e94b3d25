using UnityEngine;

/// <summary>
/// Screen-view analytics; with no analytics SDK here each event is written to the log.
/// </summary>
public class GoogleAnalyticsManager : MonoBehaviour
{
    public static GoogleAnalyticsManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Log(string category, string action)
    {
        UnityUtilities.Debugger.Debug("GoogleAnalytics " + category + ": " + action);
    }
}
