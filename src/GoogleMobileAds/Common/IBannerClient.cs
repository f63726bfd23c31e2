using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This interface is required to unify the iOS and Android BannerView
    // classes.
    internal interface IBannerClient
    {
        // These events are triggered when the ad successfully loads or fails.
        event EventHandler<EventArgs> OnAdLoaded;
        /// <summary>
        /// The only event that carries details, through AdFailedToLoadEventArgs. The other events
        /// pass plain EventArgs.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // These events are triggered when the ad is clicked or closed.
        event EventHandler<EventArgs> OnAdOpening;
        /// <summary>
        /// Handlers receive plain EventArgs here, so any ad details must come from the banner
        /// itself.
        /// </summary>
        event EventHandler<EventArgs> OnAdClosed;
        /// <summary>
        /// Plain EventArgs like the other click events. Handlers learn only that the event
        /// happened.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        ///
        /// <param name="adUnitId">The Google admob Unit Id</param>
        /// <param name="adSize">The <see cref="GoogleMobileAds.Api.AdSize"/> of the banner</param>
        /// <param name="position">The <see cref="GoogleMobileAds.Api.AdPosition"/> of the banner</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads the ad.
        /// </summary>
        /// <param name="request">A request containing targeting information.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the ad on the screen.
        /// </summary>
        /// <remarks>
        /// BannerView objects by default are hidden when initialized.
        /// </remarks>
        void ShowBannerView();

        /// <summary>
        /// Hides the ad.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
