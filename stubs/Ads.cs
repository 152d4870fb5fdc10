// Stand-ins for the three ad services the game calls (GoogleMobileAds.Api, Heyzap, ChartboostSDK).
// No network: each load succeeds at once, and each keeps what it was asked to show where a test
// can read it.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class BannerView
    {
        /// <summary>How many banners have been shown.</summary>
        public static int Shown { get; internal set; }
        /// <summary>How many banners are loaded and not destroyed: the plugin puts a loaded banner on screen.</summary>
        public static int Live { get; internal set; }
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void LoadAd(AdRequest request)
        {
            if (!loaded) Live++;
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public void Show()
        {
            if (loaded) Shown++;
        }

        public void Destroy()
        {
            if (loaded) Live--;
            loaded = false;
        }
    }

    public class InterstitialAd
    {
        /// <summary>How many interstitials have been shown.</summary>
        public static int Shown { get; internal set; }
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        /// <summary>Shows a loaded ad once; it is then used up.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            Shown++;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The one shared rewarded-video object.</summary>
    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        internal static void Renew() { Instance = new RewardBasedVideoAd(); }

        public void LoadAd(AdRequest request, string adUnitId) { OnAdLoaded?.Invoke(this, EventArgs.Empty); }

        /// <summary>The viewer watches a video to its end (the game never calls this; a test does).</summary>
        public void Show()
        {
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static bool Started { get; internal set; }
        public static void start(string publisherId, int options) { Started = true; }
    }

    public static class HZInterstitialAd
    {
        static bool available;
        /// <summary>How many ads have been fetched and shown.</summary>
        public static int Fetched { get; private set; }
        public static int Shown { get; private set; }

        internal static void Renew() { available = false; Fetched = Shown = 0; }

        public static void Fetch() { available = true; Fetched++; }
        public static bool IsAvailable() => available;

        public static void show()
        {
            if (!available) return;
            available = false;
            Shown++;
        }
    }
}

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        /// <summary>Every location an interstitial was shown at.</summary>
        public static readonly List<CBLocation> Shown = new List<CBLocation>();
        public static void showInterstitial(CBLocation location) { Shown.Add(location); }
    }
}
