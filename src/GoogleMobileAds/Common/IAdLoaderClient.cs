using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Native ad loader. Results come only through the events; only custom template ads raise the
    /// loaded event.
    /// </summary>
    internal interface IAdLoaderClient
    {
        // Called when an ad request has successfully loaded a native ad.
        // This will only be triggered for the NativeTemplate format type.
        event EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs>
            OnCustomNativeTemplateAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Returns nothing; success or failure arrives through the events above.
        /// </summary>
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
    }
}
