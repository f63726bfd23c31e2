// Stand-in for the AdMob plug-in's API (GoogleMobileAds.Api): banners and interstitials that load at
// once with no network, fail where the ad unit id is empty, and write a line when shown or destroyed.
using System;

namespace GoogleMobileAds.Api
{
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public const string TestDeviceSimulator = "SIMULATOR";

        public class Builder
        {
            /// <summary>
            /// The real AdRequest.Builder records these settings into the request; here each call
            /// ignores its argument, and the built request carries nothing.
            /// </summary>
            public Builder AddTestDevice(string deviceId) => this;

            public Builder AddKeyword(string keyword) => this;

            public Builder SetGender(Gender gender) => this;

            public Builder SetBirthday(DateTime birthday) => this;

            public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) => this;

            public Builder AddExtra(string key, string value) => this;

            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message { get; set; }
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public class RewardBasedVideoAd
    {
    }

    /// <summary>What a banner and an interstitial share in this stand-in.</summary>
    public abstract class AdView
    {
        readonly string adUnitId;
        readonly bool usedUpWhenShown;
        bool loaded;

        protected AdView(string adUnitId, bool usedUpWhenShown)
        {
            this.adUnitId = adUnitId;
            this.usedUpWhenShown = usedUpWhenShown;
        }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request)
        {
            loaded = !string.IsNullOrEmpty(adUnitId);
            if (loaded)
            {
                OnAdLoaded?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
            }
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (loaded)
            {
                Console.WriteLine($"[ad] AdMob {GetType().Name} {adUnitId}");
                OnAdOpening?.Invoke(this, EventArgs.Empty);
                if (usedUpWhenShown)
                {
                    loaded = false;
                    OnAdClosed?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>Releases the ad; it shows no more.</summary>
        public void Destroy()
        {
            loaded = false;
            Console.WriteLine($"[released] AdMob {GetType().Name} {adUnitId}");
        }
    }

    public class BannerView : AdView
    {
        /// <summary>
        /// The size and position are ignored here; the real BannerView places the banner by them.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId, false)
        {
        }
    }

    public class InterstitialAd : AdView
    {
        public InterstitialAd(string adUnitId) : base(adUnitId, true)
        {
        }
    }
}
