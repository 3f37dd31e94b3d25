using AudienceNetwork;
using UnityEngine;

/// <summary>
/// The quit dialog's native ad: IntialLoad shows the ad handed over by FacebookNativeAdManager,
/// IntialLoadDefault the dialog's own content instead.
/// </summary>
public class FacebookNativeAd1Quit : FacebookNativeAd
{
    public new static NativeAd CurNativeAd;

    public GameObject AdGo;
    public GameObject DefaultGo;

    public new void IntialLoad()
    {
        AdGo.SetActive(true);
        DefaultGo.SetActive(false);
        Show(CurNativeAd, null);
    }

    public void IntialLoadDefault()
    {
        AdGo.SetActive(false);
        DefaultGo.SetActive(true);
    }

    public new static void CurNativeAdDispose()
    {
        if (CurNativeAd != null)
        {
            CurNativeAd.Dispose();
            CurNativeAd = null;
        }
    }
}
