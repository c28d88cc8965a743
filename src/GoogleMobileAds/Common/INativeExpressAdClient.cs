using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Same events and the same create, load, show, hide, destroy lifecycle as IBannerClient, for
    /// native express ads.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        // Called when an ad request has successfully loaded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed to load.
        event EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when an ad request opened an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when an ad request is about to return to the app after a tap.
        event EventHandler<EventArgs> OnAdClosed;

        // Called when an ad request will cause the user to leave the application.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates the view that the later load, show, hide and destroy calls operate on, so call
        /// it first.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
                              GoogleMobileAds.Api.AdPosition position);

        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }
}
