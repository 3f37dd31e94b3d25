using UnityEngine;

/// <summary>
/// Purchase attribution; with no AppsFlyer SDK here each call is written to the log.
/// </summary>
public class AppsFlyerManager : MonoBehaviour
{
    public static AppsFlyerManager Instance;

    private string UserID;

    void Awake()
    {
        Instance = this;
    }

    public void SetUserID(string userId)
    {
        UserID = userId;
    }

    public void TrackIAP(string price, string quantity)
    {
        UnityUtilities.Debugger.Debug("AppsFlyer purchase: user " + UserID + ", price " + price + ", quantity " + quantity);
    }
}
