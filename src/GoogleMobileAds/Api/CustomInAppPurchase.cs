using System.Runtime.InteropServices;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// An in-app purchase returned from an AdMob mediation network.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product ID for this in-app purchase. For example,
        /// "com.package.myapp.itemname".
        /// </summary>
        /// <value>The product identifier.</value>
        string ProductId { get; }

        /// <summary>
        /// Records the resolution of this in-app purchase and concludes any
        /// custom event logic required to complete the purchase, including
        /// consuming and crediting the user's in-game currency.
        /// </summary>
        /// <param name="resolution">Purchase resolution.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }

    /// <summary>
    /// Handler for custom in-app purchases from AdMob mediation networks.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes a custom in-app purchase returned from a mediated ad.
        /// </summary>
        /// <param name="purchase">In-app purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
