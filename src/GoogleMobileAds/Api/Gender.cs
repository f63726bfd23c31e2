namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Specifies a user's gender as defined in the NetworkExtras.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Values are explicit. Unknown is 0, so a default Gender reads as Unknown.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
