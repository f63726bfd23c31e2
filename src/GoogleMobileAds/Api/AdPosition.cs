namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad position.
    /// </summary>
    /// <remarks>
    /// <para> This determines the position of a banner ad. </para>
    ///
    /// <para> This is used in the Android version of CreateBannerView. Its member
    /// variables must map directly to their Java counterparts as defined in
    /// the Google Mobile Ads Unity plugin.</para>
    /// </remarks>
    public enum AdPosition
    {
        /// <summary>
        /// Members after Top take 1 through 6 implicitly, so inserting or reordering them shifts
        /// the values mapped to Java.
        /// </summary>
        Top = 0,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
