// Stand-in for the Audience Network SDK (native and interstitial ads) behind the game's Facebook* wrappers.
using System;

namespace AudienceNetwork
{
    public class NativeAd : IDisposable
    {
        readonly string placementId;
        bool valid, disposed;
        public Action NativeAdDidLoad;
        public Action<string> NativeAdDidFailWithError;
        public string Title, Body, CallToAction;

        public NativeAd(string placementId) { this.placementId = placementId; }

        /// <summary>
        /// Always loads on the next tick with fixed text and never calls NativeAdDidFailWithError,
        /// unlike the real SDK, which loads over the network and can fail.
        /// </summary>
        public void LoadAd()
        {
            StandInClock.After(0, () =>
            {
                if (disposed) return;
                valid = true;
                Title = "Sponsored";
                Body = "An ad from the stand-in network (" + placementId + ").";
                CallToAction = "Learn More";
                NativeAdDidLoad?.Invoke();
            });
        }

        public bool IsValid() { return valid; }
        public void Dispose() { disposed = true; valid = false; }
    }

    public class InterstitialAd : IDisposable
    {
        readonly string placementId;
        bool valid, showing, disposed;
        public Action InterstitialAdDidLoad;
        public Action InterstitialAdDidClose;

        public InterstitialAd(string placementId) { this.placementId = placementId; }

        public void LoadAd()
        {
            StandInClock.After(0, () =>
            {
                if (disposed) return;
                valid = true;
                InterstitialAdDidLoad?.Invoke();
            });
        }

        public bool IsValid() { return valid; }

        // Shown for 3 simulated seconds, then closed; a shown ad is used up.
        public bool Show()
        {
            if (!valid || showing) return false;
            Console.WriteLine("[AudienceNetwork] showing interstitial " + placementId);
            showing = true;
            StandInClock.After(3, () =>
            {
                showing = valid = false;
                if (!disposed) InterstitialAdDidClose?.Invoke();
            });
            return true;
        }

        public void Dispose() { disposed = true; valid = false; }
    }
}
