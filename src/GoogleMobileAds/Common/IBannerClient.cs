using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Platform-side banner. Request outcomes and user interaction are reported only through these
    /// events.
    /// </summary>
    internal interface IBannerClient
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
        /// Creates the view that LoadAd, Show, Hide and Destroy act on, so it must run first.
        /// </summary>
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize,
                              GoogleMobileAds.Api.AdPosition position);

        void LoadAd(GoogleMobileAds.Api.AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        /// <summary>
        /// After this, the view must be created again before loading or showing.
        /// </summary>
        void DestroyBannerView();
    }
}
