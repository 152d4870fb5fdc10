using UnityEngine;
using System;
using UnityEngine.UI;

using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{

    private static string outputMessage = string.Empty;
    private BannerView bannerView;

    private InterstitialAd interstitial;

    private RewardBasedVideoAd rewardBasedVideo;

    private float deltaTime = 0.0f;

    public static string OutputMessage
    {
        set { outputMessage = value; }
    }

    void Awake()
    {
        if (PlayerPrefs.GetInt("AdFree") != 1 && Application.loadedLevelName == "MainMenu")
            RequestBanner();
    }

    // Use this for initialization
    void Start()
    {
        // The plugin keeps one shared rewarded-video object, so these handlers attach to that
        // shared instance.
        this.rewardBasedVideo = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;

        // Called when an ad request has successfully loaded.
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
        // Called when an ad request failed to load.
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
        // Called when an ad is shown.
        rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
        // Called when the ad starts to play.
        rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
        // Called when the user should be rewarded for watching a video.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        // Called when the ad is closed.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        // Called when the ad click caused the user to leave the application.
        rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;


        // Only a stored AdFree of 1 skips the banner; a missing key reads as 0 and the banner
        // shows. It is also shown only in the scene named MainMenu.
        if (PlayerPrefs.GetInt("AdFree") != 1)
        {
            if (Application.loadedLevelName == "MainMenu")
            {
                RequestBanner();         
                bannerView.Show();
                
            }
        }
    }



    private void RequestBanner()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";

        // A banner from an earlier request goes before its field is replaced.
        if (bannerView != null)
            bannerView.Destroy();

        // Create a 320x50 banner at the top of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
        // Called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += HandleAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        // Called when an ad is opened.
        bannerView.OnAdOpening += HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.OnAdClosed += HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

        AdRequest request = createAdRequest();

        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    /// <summary>
    /// Each call builds a new interstitial and replaces the field. It can only be shown once
    /// loading finishes, so call this well before ShowInterstitial.
    /// </summary>
    public void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-0000000000000000/1111111111";

        // Initialize an InterstitialAd.
        interstitial = new InterstitialAd(adUnitId);

        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        // Called when an ad is shown.
        interstitial.OnAdOpening += HandleInterstitialOpened;
        // Called when the ad is closed.
        interstitial.OnAdClosed += HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        AdRequest request = createAdRequest();

        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }

    /// <summary>
    /// Shared by banner and interstitial: a plain request with no keywords, test devices or
    /// targeting.
    /// </summary>
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
        .Build();
    }

    public void RequestRewardBasedVideo()
    {
        string adUnitId = "ca-app-pub-1111111111111111/2222222222";

        // Built the same way as createAdRequest, but loaded into the shared rewarded-video object
        // together with its unit id.
        AdRequest request = new AdRequest.Builder().Build();
        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }

    /// <summary>
    /// Precondition: RequestInterstitial has run at least once, otherwise interstitial is null
    /// here. If the ad is not yet loaded, nothing is shown and nothing retries; the call only logs.
    /// </summary>
    public void ShowInterstitial()
    {
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            MonoBehaviour.print("Interstitial is not ready yet.");
        }
    }

    void OnDestroy()
    {
        // The shared rewarded-video object outlives this script, so its handlers come off here.
        RewardBasedVideoAd video = GoogleMobileAds.Api.RewardBasedVideoAd.Instance;
        video.OnAdLoaded -= HandleRewardBasedVideoLoaded;
        video.OnAdFailedToLoad -= HandleRewardBasedVideoFailedToLoad;
        video.OnAdOpening -= HandleRewardBasedVideoOpened;
        video.OnAdStarted -= HandleRewardBasedVideoStarted;
        video.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        video.OnAdClosed -= HandleRewardBasedVideoClosed;
        video.OnAdLeavingApplication -= HandleRewardBasedVideoLeftApplication;
    }

    #region Banner callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleInterstitialLeftApplication event received");
    }

    #endregion

    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLoaded event received.");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print(
            "HandleRewardBasedVideoFailedToLoad event received with message: "
                             + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
    }

    /// <summary>
    /// The grant is a fixed 100 Cash for every reward event. The amount and type the ad reports are
    /// only logged.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;

        {
            // A missing Cash key reads as 0, so the first reward stores 100.
            PlayerPrefs.SetInt("Cash", PlayerPrefs.GetInt("Cash") + 100);
        }
        MonoBehaviour.print(

            "Obrevia HandleRewardBasedVideoRewarded event received for "
                        + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
    }
    #endregion
}
