/*
 * Fills the title, body and call-to-action texts from the ad held in CurNativeAd, then runs a
 * callback. The texts are filled at once when the ad is valid, or on its load event otherwise. For
 * the balloon ad, the callback marks the balloon ad as shown. CurNativeAdDispose releases the held
 * ad and empties the slot.
 */
using System;
using AudienceNetwork;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the native ad handed over by FacebookNativeAdManager as soon as it is loaded.
/// </summary>
public class FacebookNativeAd : MonoBehaviour
{
    public static NativeAd CurNativeAd;
    public static bool IsBallon;

    public Text TitleTex;
    public Text BodyTex;
    public Text CallToActionTex;

    public void IntialLoad()
    {
        Show(CurNativeAd, () =>
        {
            if (IsBallon)
            {
                TipNativeAdControllers.IsNativeAdBallonShowEver = true;
            }
        });
    }

    protected void Show(NativeAd nativeAd, Action shown)
    {
        if (nativeAd == null)
        {
            return;
        }
        Action show = () =>
        {
            TitleTex.text = nativeAd.Title;
            BodyTex.text = nativeAd.Body;
            CallToActionTex.text = nativeAd.CallToAction;
            if (shown != null)
            {
                shown();
            }
        };
        if (nativeAd.IsValid())
        {
            show();
        }
        else
        {
            // The load event fills the texts later; each such call adds one more handler to the
            // ad.
            nativeAd.NativeAdDidLoad += show;
        }
    }

    public static void CurNativeAdDispose()
    {
        if (CurNativeAd != null)
        {
            CurNativeAd.Dispose();
            CurNativeAd = null;
        }
    }
}
