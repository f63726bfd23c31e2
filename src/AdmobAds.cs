/*
 * Loads and shows Google Mobile Ads banner and interstitial ads for the game through one scene
 * object that other scripts reach via the static instanse field. Awake publishes the instance, and
 * Start requests one top banner and one interstitial. Other scripts then call ShowBanner,
 * IsInterstitialAvailable and ShowInterstitial. Every attempt to show an interstitial ends by
 * building and loading a replacement. The ad event handlers only log, except the interstitial
 * close handler, which destroys the ad that closed.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;

public class AdmobAds : MonoBehaviour
{
    public BannerView bannerView;
    InterstitialAd interstitial;
    RewardBasedVideoAd rewardBasedVideo;
    // Google Ad unit ID.
    public string androidBanner;
    public string iOSBanner;

    public string androidInterstitial;
    public string iOSInterstitial;

    /// <summary>
    /// Assigned in Awake, so each AdmobAds that wakes replaces the previous reference, and callers
    /// must not use it before that Awake has run.
    /// </summary>
    public static AdmobAds instanse;

    void Awake()
    {
        instanse = this;
    }
    void Start()
    {
        RequestBanner();
        RequestInterstitial();
    }
    /// <summary>
    /// Builds a new smart-size banner anchored at the top and starts loading it with the shared
    /// request from createAdRequest; the result is reported only through the logging handlers.
    /// </summary>
    public void RequestBanner()
    {
        string adUnitId = androidBanner;

        // Create a banner at the top of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);
        // Register for ad events.
        bannerView.OnAdLoaded += HandleAdLoaded;
        bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        bannerView.OnAdOpening += HandleAdOpened;
        bannerView.OnAdClosed += HandleAdClosed;
        bannerView.OnAdLeavingApplication += HandleAdLeftApplication;
        // Load a banner ad.
        bannerView.LoadAd(createAdRequest());
    }
    public void RequestInterstitial()
    {
        // Each call replaces interstitial with a fresh, unloaded ad, so IsLoaded stays false until
        // the load started below completes.
        string adUnitId = androidInterstitial;

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);
        // Register for ad events.
        this.interstitial.OnAdLoaded += HandleInterstitialLoaded;
        this.interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        this.interstitial.OnAdOpening += HandleInterstitialOpened;
        this.interstitial.OnAdClosed += HandleInterstitialClosed;
        this.interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;
        this.interstitial.LoadAd(createAdRequest());
    }

    // Returns an ad request with custom ad targeting.
    private AdRequest createAdRequest()
    {
        // Banner and interstitial requests both use this same builder chain, so the keyword,
        // targeting and test-device settings apply to both kinds of ad.
        return new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
    }

    /// <summary>
    /// Reads the field set by RequestInterstitial, so it needs this object's Start to have run
    /// first.
    /// </summary>
    public bool IsInterstitialAvailable()
    {
        return interstitial.IsLoaded();
    }

    public void ShowInterstitial()
    {
        // If the ad has not loaded yet it is destroyed rather than kept, and the request after
        // this branch takes its place.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet.");
            interstitial.Destroy();
        }
        // Runs on both branches, so after this call interstitial always refers to a newly loading
        // ad rather than the one just shown.
        RequestInterstitial();
    }
    public void ShowBanner()
    {
        // Uses the banner built in Start, so it must not be called before this object's Start.
        bannerView.Show();
    }
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }

    /// <summary>
    /// Destroys the ad that raised the event through sender rather than through the field, because
    /// ShowInterstitial has already replaced the field with a new ad by the time the shown one
    /// closes.
    /// </summary>
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
        ((InterstitialAd)sender).Destroy();
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }
}
