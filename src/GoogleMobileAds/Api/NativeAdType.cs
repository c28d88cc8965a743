namespace GoogleMobileAds.Api
{
    /// <summary>
    /// NativeType for defining which type of native ads are to loaded.
    /// </summary>
    /// <nuget hide="true" />
    public enum NativeAdType
    {
        /// <summary>
        /// Native template ad with customizable assets.
        /// </summary>
        CustomTemplate = 0
    }
}
