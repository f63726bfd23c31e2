namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Purchase resolution types.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// Failure is 0, so a default PurchaseResolutionType reads as Failure. The explicit values
        /// keep each resolution's integer stable.
        /// </summary>
        Failure = 0,
        Success = 1,
        Cancelled = 2,
        InvalidProduct = 3
    }

    /// <summary>
    /// An in-app purchase result returned from Google Play Billing.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// Gets the product ID for this in-app purchase. For example,
        /// "com.package.myapp.itemname".
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Informs Google Play that this purchase is complete and the user can
        /// download the content.
        /// </summary>
        void FinishPurchase();
    }

    /// <summary>
    /// Handler for default in-app purchases from Google Play Billing.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes a completed in-app purchase.
        /// </summary>
        /// <param name="result">In-app purchase result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Verifies whether an in-app purchase is valid by matching the product
        /// ID with those included in your app.
        /// </summary>
        /// <returns><c>true</c>, if the purchase is a valid in-app product,
        /// <c>false</c> otherwise.</returns>
        /// <param name="sku">Product identifier.</param>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Read-only. The implementer supplies the Android public key used with Google Play
        /// Billing.
        /// </summary>
        string AndroidPublicKey { get; }
    }
}
