using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is required to unify the iOS and Android NativeExpressAdView
    // classes.
    internal interface INativeExpressAdClient
    {
        // These events are triggered when the ad successfully loads or fails.
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // These events are triggered when the ad is clicked or closed.
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// The position is an AdPosition, whose integer values are what the Android side maps to
        /// Java.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
                                       AdPosition position);

        void LoadAd(AdRequest request);

        /// <summary>
        /// Show and Hide change the visibility of the view created above. Destroy removes it.
        /// </summary>
        void ShowNativeExpressAdView();
        void HideNativeExpressAdView();
        void DestroyNativeExpressAdView();
    }
}
