/*
 * Starts the Vungle ad SDK on Start, hooks its events and passes app pause and resume on to it.
 * playAd shows an ad in device orientation, stops the music and pushes the interstitial delay
 * negative. When the ad finishes, the completion flag goes to AdFinishedAction, the video ad
 * achievement counter advances, music resumes and the delay returns to 0.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityUtilities;
using Language;
using UnityEngine.UI;
using DG.Tweening;

public class VungleMainManager : MonoBehaviour
{
    public static VungleMainManager Instance;

    public bool IsAdPlayable;
    public Action<bool> AdFinishedAction;


    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        Intial();
    }

    public void Intial()
    {
        var appId = "VUNGLE_APP_ID";
        Vungle.init(appId, string.Empty, string.Empty);

        Vungle.adPlayableEvent += adPlayableEvent;
        Vungle.onAdStartedEvent += onAdStartedEvent;
        Vungle.onAdFinishedEvent += onAdFinishedEvent;


        // Ad sound follows the music setting as it stands at init.
        Vungle.setSoundEnabled(UserModel.Instance.IsMusic);
        Debugger.Debug("Vungle.init");

    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            Vungle.onPause();
            Debugger.Debug("Vungle.onPause()");
        }
        else
        {
            Vungle.onResume();
            Debugger.Debug("Vungle.onResume()");
        }
    }

    void adPlayableEvent(bool playable)
    {
        Debugger.Debug("adPlayableEvent: " + playable);
        // Holds the latest playable state reported by the SDK; playAd itself does not read it.
        IsAdPlayable = playable;
    }

    void onAdStartedEvent()
    {
        Debugger.Debug("onAdStartedEvent");

    }

    void onAdFinishedEvent(AdFinishedEventArgs arg)
    {
        Debugger.Debug("onAdFinishedEvent. watched: " + arg.TimeWatched + ", length: " + arg.TotalDuration + ", isCompletedView: " + arg.IsCompletedView);
        if (AdFinishedAction != null)
        {
            AdFinishedAction(arg.IsCompletedView);
        }
        // Every finished ad is counted, whether or not the view was complete.
        AchievementModel.Instance.VideoAdCount++;
        AchievementModel.Instance.VideoAdCountDetect();
        if (HomeControllers.Instance != null)
        {
            HomeControllers.Instance.AchievementCountRefresh();
        }
        if (UserModel.Instance.IsMusic)
        {
            MusicManager.Play();
        }
        FacebookInterstitialAd.Instance.AdShowDelay = 0;
    }

    public void playAd()
    {
        // If the SDK call throws, the music and the interstitial delay stay unchanged and only the
        // message is logged.
        try
        {
            var options = new Dictionary<string, object>();
            options["orientation"] = VungleAdOrientation.USE_DEVICE_ORIENTATION;
            Vungle.playAdWithOptions(options);
            if (UserModel.Instance.IsMusic)
            {
                MusicManager.Stop();
            }
            FacebookInterstitialAd.Instance.AdShowDelay = -FacebookInterstitialAd.AdShowDelayDefault;
        }
        catch (Exception exception)
        {
            UnityUtilities.Debugger.Error(exception.Message);
        }
    }
}
