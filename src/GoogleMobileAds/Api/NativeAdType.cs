namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the type of native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Represents a custom native ad format.
        /// </summary>
        CustomTemplate = 0
    }
}
