using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines how the developer would like an InAppPurchase to be resolved.
    /// </summary>
    /// <nuget hide="true" />
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The purchase resulted in failure.
        /// </summary>
        Failure = 0,

        /// <summary>
        /// The purchase was successful.
        /// </summary>
        Success = 1,

        /// <summary>
        /// The purchase was cancelled.
        /// </summary>
        Cancelled = 2,

        /// <summary>
        /// The product was invalid.
        /// </summary>
        InvalidProduct = 3
    }

    /// <summary>
    /// Interface for a custom InAppPurchase processor that is not defined within
    /// the Google Mobile Ads SDK.
    /// </summary>
    /// <nuget hide="true" />
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// This method is invoked when an AdMob ad attempts to process an InAppPurchase
        /// that is not recognized by the Unity SDK. The purchase should be
        /// handled by the developer here.
        /// </summary>
        /// <param name="purchase">Custom InAppPurchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// Interface that defines a custom InAppPurchase that is not defined within
    /// the Google Mobile Ad SDK.
    /// </summary>
    /// <nuget hide="true" />
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// The product id of the custom InAppPurchase.
        /// </summary>
        /// <value>The product id as a string.</value>
        string ProductId { get; }

        /// <summary>
        /// Passes the developer's resolution of the InAppPurchase.
        /// </summary>
        /// <param name="resolution">Resolution type.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
  
    /// <summary>
    /// Protocol to be implemented by an IDefaultInAppPurchaseProcessor which defines how
    /// purchases are to be validated and processed.
    /// </summary>
    /// <nuget hide="true" />
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes a completed purchase.
        /// </summary>
        /// <param name="result">IInAppPurchaseResult result.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);

        /// <summary>
        /// Returns whether a given purchase is valid.
        /// </summary>
        /// <param name="sku">The purchase SKU.</param>
        /// <returns><c>true</c>, if valid purchase, <c>false</c> otherwise.</returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Gets the Android Publickey used for Receipt Validation.
        /// </summary>
        /// <value>The Android-specific public key as a string.</value>
        string AndroidPublicKey { get; }
    }

    /// <summary>
    /// Interface for the InAppPurchase that is initiated by an AdMob ad.
    /// </summary>
    /// <nuget hide="true" />
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// The product id of the InAppPurchase.
        /// </summary>
        /// <value>The product id.</value>
        string ProductId { get; }

        /// <summary>
        /// Marks the purchase as completed.
        /// </summary>
        void FinishPurchase();
    }
}
