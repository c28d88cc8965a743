using System;

namespace GoogleMobileAds.Api

{
    /// <summary>
    /// Event args carrying a custom native ad.
    /// </summary>
    public class CustomNativeEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the custom native ad.
        /// </summary>
        /// <value>The custom native ad.</value>
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
