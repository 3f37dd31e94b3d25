/*
 * Captures console output, where the library's device calls print when not on a device, and checks
 * the text they produce. Badge calls before StartService print nothing, and the start time is
 * formatted as hh:mm:ss. Analytics initialisation keeps one instance, and an hour of 24 is
 * rejected.
 */
using System;
using System.IO;
using UnityUtilities;
using UnityUtilities.Android;
using UnityUtilities.Models;
using UWPUnityUtilities;
using Xunit;

// Console output is the process's: these run alone with the in-process tests.
[Collection("InProcess")]
public class LibraryTests
{
    [Fact]
    public void LibraryCallsReachTheDeviceOnceStartedOrFallBackOffAndroid()
    {
        var w = new StringWriter();
        var old = Console.Out;
        // The finally block restores the console even if a call throws.
        Console.SetOut(w);
        try
        {
            Badge.ShowNumber(2);
            Badge.StartService(9, 5, 0);
            Badge.StartService(60);
            Badge.ShowNumber(3);
            AndroidNativeToast.Show("hi");
            AndroidPackageManager.RateUs();
            AndroidPackageManager.ContactUs("a@b.c", "s", "b");
            UWPPackageManager.RateUs();
            UWPPackageManager.ContactUs("a@b.c", "s", "b");
            AnalyticsManager.Initialize(new AnalyticsSettings());
        }
        finally
        {
            Console.SetOut(old);
        }
        string o = w.ToString();
        Assert.Contains("badge.Main.startService(com.unity3d.player.UnityPlayer.currentActivity, 09:05:00)", o);
        // Splitting on "startService(" gives two pieces, so the text occurs exactly once.
        Assert.Equal(2, o.Split("startService(").Length);
        Assert.DoesNotContain("showNumber(2)", o);
        Assert.Contains("badge.Main.showNumber(3)", o);
        Assert.Contains("AndroidNativeToast.instance.show(hi)", o);
        Assert.Contains("OpenURL market://details?id=Unknown", o);
        Assert.Contains("OpenURL mailto:a@b.c?subject=s&body=b", o);
        Assert.Contains("Fake RateUs()\nFake ContactUs()", o);
        Assert.Equal("1.0.0.0", AndroidPackageManager.GetAppVersion());
        var analytics = AnalyticsManager.Instance;
        // A second Initialize keeps the instance created by the first.
        AnalyticsManager.Initialize(new AnalyticsSettings());
        Assert.NotNull(analytics);
        Assert.Same(analytics, AnalyticsManager.Instance);
        Assert.Throws<ArgumentOutOfRangeException>(() => Badge.StartService(24, 0, 0));
    }
}
