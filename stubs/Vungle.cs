// Stand-in for the Vungle video-ad SDK (global types): a video "plays" for 3 simulated seconds.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum VungleAdOrientation { USE_DEVICE_ORIENTATION }

public class AdFinishedEventArgs
{
    public bool IsCompletedView { get; set; }
    public double TimeWatched { get; set; }
    public double TotalDuration { get; set; }
}

public static class Vungle
{
    const float VideoSeconds = 3;
    static bool initialised, playing;

    public static event Action<bool> adPlayableEvent;
    public static event Action onAdStartedEvent;
    public static event Action<AdFinishedEventArgs> onAdFinishedEvent;

    public static void init(string androidAppId, string iosAppId, string winAppId)
    {
        Console.WriteLine("[Vungle] init " + androidAppId);
        initialised = true;
        StandInClock.After(0, () => adPlayableEvent?.Invoke(true));
    }

    public static void setSoundEnabled(bool isEnabled) { }
    public static void onPause() { }
    public static void onResume() { }

    /// <summary>
    /// Plays no video, unlike the real SDK: options are ignored, a call while one is playing does
    /// nothing, and a completed three-second view is reported after three seconds of unscaled
    /// frames.
    /// </summary>
    public static void playAdWithOptions(Dictionary<string, object> options)
    {
        if (!initialised || playing) return;
        Console.WriteLine("[Vungle] playing a video ad");
        playing = true;
        StandInClock.After(0, () => onAdStartedEvent?.Invoke());
        StandInClock.After(VideoSeconds, () =>
        {
            playing = false;
            onAdFinishedEvent?.Invoke(new AdFinishedEventArgs { IsCompletedView = true, TimeWatched = VideoSeconds, TotalDuration = VideoSeconds });
            adPlayableEvent?.Invoke(true);
        });
    }
}

// The stand-ins' timer on the frame clock.
internal static class StandInClock
{
    // Runs a on a later frame, once `seconds` of unscaled time have passed (0: the next frame).
    internal static void After(float seconds, Action a)
    {
        int frame = Time.frameCount;
        Action h = null;
        h = () =>
        {
            if (Time.frameCount == frame || (seconds -= Time.unscaledDeltaTime) > 1e-4f) return;
            PlayerLoop.Tick -= h;
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        };
        PlayerLoop.Tick += h;
    }
}
