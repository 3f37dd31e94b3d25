using AudienceNetwork;
using UnityEngine;

/// <summary>
/// Shows a loaded interstitial whenever AdShowDelay, counted up in real seconds, reaches
/// AdShowDelayDefault; setting it to 0 restarts the wait, a negative value lengthens it.
/// </summary>
public class FacebookInterstitialAd : MonoBehaviour
{
    public static FacebookInterstitialAd Instance;
    public const float AdShowDelayDefault = 120f;

    private const string PlacementId = "FB_INTERSTITIAL_PLACEMENT_ID";

    public float AdShowDelay;
    private InterstitialAd CurInterstitialAd;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Load();
    }

    private void Load()
    {
        CurInterstitialAd = new InterstitialAd(PlacementId);
        CurInterstitialAd.InterstitialAdDidLoad = () => UnityUtilities.Debugger.Debug("InterstitialAd loaded");
        CurInterstitialAd.InterstitialAdDidClose = () =>
        {
            CurInterstitialAd.Dispose();
            Load();
        };
        CurInterstitialAd.LoadAd();
    }

    void Update()
    {
        AdShowDelay += Time.unscaledDeltaTime;
        if (AdShowDelay < AdShowDelayDefault)
        {
            return;
        }
        AdShowDelay = 0;
        if (CurInterstitialAd.IsValid())
        {
            UnityUtilities.Debugger.Debug("InterstitialAd show");
            CurInterstitialAd.Show();
        }
    }
}
