/*
 * Preloads the next native ad for each of the two placements. On each show call, it disposes the
 * ad the view class held, hands over the preloaded one and starts loading a replacement at once,
 * so a handed-over ad may still be loading when shown.
 */
using AudienceNetwork;
using UnityEngine;

/// <summary>
/// Keeps one native ad loaded for the ad dialog and one for the quit dialog, and hands each over
/// when it is shown, loading the next at once.
/// </summary>
public class FacebookNativeAdManager : MonoBehaviour
{
    public static FacebookNativeAdManager Instance;

    private const string PlacementId = "FB_NATIVE_PLACEMENT_ID";
    private const string PlacementIdQuit = "FB_NATIVE_QUIT_PLACEMENT_ID";

    private NativeAd NativeAdNext;
    public NativeAd NativeAdQuitNext;
    public bool IsNativeAdQuitNextLoad;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        NativeAdNext = Load(PlacementId);
        NativeAdQuitLoad();
    }

    private NativeAd Load(string placementId)
    {
        NativeAd nativeAd = new NativeAd(placementId);
        nativeAd.NativeAdDidLoad = () => UnityUtilities.Debugger.Debug("NativeAd loaded: " + placementId);
        nativeAd.NativeAdDidFailWithError = error => UnityUtilities.Debugger.Debug("NativeAd failed: " + placementId + " " + error);
        nativeAd.LoadAd();
        return nativeAd;
    }

    private void NativeAdQuitLoad()
    {
        IsNativeAdQuitNextLoad = false;
        NativeAdQuitNext = Load(PlacementIdQuit);
        // Added with += after Load assigned its logging handler, so both run; the flag tells
        // whether the quit ad has finished loading.
        NativeAdQuitNext.NativeAdDidLoad += () => IsNativeAdQuitNextLoad = true;
    }

    //全屏广告奖励用
    public void ShowNativeAd()
    {
        Show(false);
    }

    //气球奖励用：广告显示后 TipNativeAdControllers.IsNativeAdBallonShowEver 为 true
    public void ShowNativeAdBallon()
    {
        Show(true);
    }

    private void Show(bool isBallon)
    {
        // The previous ad is disposed before its static slot is overwritten; IsBallon is read when
        // FacebookNativeAd's shown callback runs.
        FacebookNativeAd.CurNativeAdDispose();
        FacebookNativeAd.CurNativeAd = NativeAdNext;
        FacebookNativeAd.IsBallon = isBallon;
        NativeAdNext = Load(PlacementId);
    }

    public void ShowNativeAdQuit()
    {
        FacebookNativeAd1Quit.CurNativeAdDispose();
        FacebookNativeAd1Quit.CurNativeAd = NativeAdQuitNext;
        // IsNativeAdQuitNextLoad stays false until the new quit ad loads.
        NativeAdQuitLoad();
    }
}
